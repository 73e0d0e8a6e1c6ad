/*
 * Restricts a generic entity service to one brand. Listing requires a positive BrandId, and the
 * get, create-validity and update-validity queries gain a BrandId filter on top of the base query.
 * An update is refused when the stored item's brand differs from the one in the arguments. Mapping
 * writes the id and brand onto the entity before the base mapping runs. Two shorter variants fix
 * the argument types, and the last one also fixes the response types.
 */
using Aura.Common.Database.Interfaces;
using AuraCloudInterface;
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using System.Net;

namespace Aura.Common.Database.Services.Base;

/// <summary>
/// Every override adds its brand rule and then defers to BaseEntityService, so base checks still
/// apply.
/// </summary>
public abstract class BaseBrandService<TEntity, TEntitySummary, TListArgs, TSetArgs, TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext> : BaseEntityService<TEntity, TEntitySummary, TListArgs, TSetArgs, TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
    where TEntity : class, IEntity, IBrandId, new()
    where TEntitySummary : EntitySummary, new()
    where TListArgs : BaseBrandListArgs, new()
    where TSetArgs : BaseBrandSetArgs, new()
    where TCreateOrUpdateRequest : Aura.Common.Interfaces.IRequest, new()
    where TCreateResponse : CreateResponse, new()
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TUpdateResponse : UpdateResponse, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
{
    protected override Task<bool> CanListItemsAsync(TListArgs args)
    {
        // A null args or a BrandId of zero or below is refused, so an unscoped list across all
        // brands is never produced.
        if (args is null || args.BrandId <= 0)
        {
            // The null-conditional is needed because args itself may be null here, in which case
            // the message gets a null value.
            throw new ApiException(GetInvalidArgumentExceptionMessage<TListArgs>(nameof(args.BrandId), args?.BrandId));
        }
        return Task.FromResult(true);
    }

    protected override IQueryable<TEntity> ConfigureIsCreateValidQuery(TSetArgs args, IQueryable<TEntity> query)
    {
        // The brand filter is appended after the base query, so create-validity checks only see
        // rows from the same brand.
        return base.ConfigureIsCreateValidQuery(args, query).Where(x => x.BrandId == args.BrandId);
    }

    protected override IQueryable<TEntity> ConfigureIsUpdateValidQuery(TSetArgs args, IQueryable<TEntity> query)
    {
        // Same scoping as for create, applied to the update-validity query.
        return base.ConfigureIsUpdateValidQuery(args, query).Where(x => x.BrandId == args.BrandId);
    }

    public override Task<bool> IsUpdateValidAsync(TCreateOrUpdateRequest request, TEntity item, TSetArgs args, TReadWriteDbContext dbContext)
    {
        // Compares the loaded entity's brand with the requested brand, so an existing id cannot be
        // edited through another brand.
        if (item.BrandId != args.BrandId)
        {
            throw new ApiException(HttpStatusCode.BadRequest, $"The {typeof(TEntity).Name} with Id {args.Id} was does not belong to Brand Id {args.BrandId}");
        }
        // The base validation runs only once the brand match has passed.
        return base.IsUpdateValidAsync(request, item, args, dbContext);
    }

    protected override IQueryable<TEntity> ConfigureGetQuery(TListArgs args)
    {
        // Reads are narrowed to the requested brand, so any id outside it finds nothing.
        return base.ConfigureGetQuery(args).Where(x => x.BrandId == args.BrandId);
    }

    protected override Task MapRequestToEntityAsync(TCreateOrUpdateRequest request, TSetArgs args, TEntity item)
    {
        // A null Id becomes the type's default value, for example zero on a create.
        item.Id = args.Id.GetValueOrDefault();
        item.BrandId = args.BrandId;
        // The id and brand are set before the base mapping is called.
        return base.MapRequestToEntityAsync(request, args, item);
    }

    protected BaseBrandService(TReadWriteDbContext writeDbContext, TReadOnlyDbContext readOnlyDbContext, AuthenticatedUser authenticatedUser) : base(writeDbContext, readOnlyDbContext, authenticatedUser)
    {
    }
}

/// <summary>
/// Uses BaseBrandListArgs and BaseBrandSetArgs as the argument types and also requires entities to
/// implement IName.
/// </summary>
public abstract class BaseBrandService<TEntity, TEntitySummary, TListResponse, TCreateOrUpdateRequest, TCreateResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
    : BaseBrandService<TEntity, TEntitySummary, BaseBrandListArgs, BaseBrandSetArgs, TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse,
    TReadWriteDbContext, TReadOnlyDbContext>
    where TEntity : class, IEntity, IBrandId, Aura.Common.Interfaces.IName, new()
    where TEntitySummary : EntitySummary, new()
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TCreateOrUpdateRequest : Aura.Common.Interfaces.IRequest, new()
    where TCreateResponse : CreateResponse, new()
    where TUpdateResponse : UpdateResponse, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
{
    protected BaseBrandService(TReadWriteDbContext writeDbContext, TReadOnlyDbContext readOnlyDbContext, AuthenticatedUser authenticatedUser) : base(writeDbContext, readOnlyDbContext, authenticatedUser)
    {
    }
}

/// <summary>
/// Also fixes the responses to plain CreateResponse, ListResponse of the summary, and
/// UpdateResponse, leaving only entity, summary, request and contexts open.
/// </summary>
public abstract class BaseBrandService<TEntity, TEntitySummary, TCreateOrUpdateRequest, TReadWriteDbContext, TReadOnlyDbContext>
    : BaseBrandService<TEntity, TEntitySummary, BaseBrandListArgs, BaseBrandSetArgs, TCreateOrUpdateRequest, CreateResponse, ListResponse<TEntitySummary>, UpdateResponse,
    TReadWriteDbContext, TReadOnlyDbContext>
    where TEntity : class, IEntity, IBrandId, Aura.Common.Interfaces.IName, new()
    where TEntitySummary : EntitySummary, new()
    where TCreateOrUpdateRequest : Aura.Common.Interfaces.IRequest, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
{
    protected BaseBrandService(TReadWriteDbContext readWriteDbContext, TReadOnlyDbContext readOnlyDbContext, AuthenticatedUser authenticatedUser) : base(readWriteDbContext, readOnlyDbContext, authenticatedUser)
    {
    }
}
