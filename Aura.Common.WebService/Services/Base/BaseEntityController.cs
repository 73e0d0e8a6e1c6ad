using Aura.Common.Database;
using Aura.Common.Database.Interfaces;
using Aura.Common.Database.Services.Base;
using Aura.Common.Interfaces;
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Common.WebService.Services.Base;

/// <summary>
/// Base controller for Entity classes
/// </summary>
/// <typeparam name="TEntity">Database entity type</typeparam>
/// <typeparam name="TEntitySummary">Entity summary type</typeparam>
/// <typeparam name="TListArgs">List arguments type</typeparam>
/// <typeparam name="TCreateOrUpdateArgs">Create or update arguments type</typeparam>
/// <typeparam name="TCreateOrUpdateRequest">Create or update request type</typeparam>
/// <typeparam name="TReadWriteDbContext">Allows way to set tables that can be written.</typeparam>
/// <typeparam name="TReadOnlyDbContext">Allows way to set tables that can only be read from.</typeparam>
public abstract class BaseEntityController<
    TEntityService,
    TEntity, TEntitySummary, TListArgs, TCreateOrUpdateArgs, TCreateOrUpdateRequest, TReadWriteDbContext,
    TReadOnlyDbContext> :
    BaseEntityController<TEntityService, TEntity, TEntitySummary, TListArgs, TCreateOrUpdateArgs,
        TCreateOrUpdateRequest, CreateResponse, ListResponse<TEntitySummary>, UpdateResponse, TReadWriteDbContext,
        TReadOnlyDbContext>
    where TEntity : class, IEntity, new()
    where TEntitySummary : EntitySummary, new()
    where TListArgs : BaseListArgs, new()
    where TCreateOrUpdateArgs : BaseSetArgs, new()
    where TCreateOrUpdateRequest : IRequest, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
    where TEntityService : BaseEntityService<TEntity, TEntitySummary, TListArgs, TCreateOrUpdateArgs,
        TCreateOrUpdateRequest, CreateResponse, ListResponse<TEntitySummary>, UpdateResponse, TReadWriteDbContext,
        TReadOnlyDbContext>
{
    protected BaseEntityController(TEntityService entityService) : base(entityService)
    {
    }
}

/// <summary>
/// Base controller for Entity classes
/// </summary>
/// <typeparam name="TEntity">Database entity type</typeparam>
/// <typeparam name="TEntitySummary">Entity summary type</typeparam>
/// <typeparam name="TListArgs">List arguments type</typeparam>
/// <typeparam name="TCreateOrUpdateArgs">Create or update arguments type</typeparam>
/// <typeparam name="TCreateOrUpdateRequest">Create or update request type</typeparam>
/// <typeparam name="TCreateResponse">Create response type</typeparam>
/// <typeparam name="TListResponse">List response type</typeparam>
/// <typeparam name="TUpdateResponse">Update response type</typeparam>
/// <typeparam name="TReadWriteDbContext">Allows way to set tables that can be written.</typeparam>
/// <typeparam name="TReadOnlyDbContext">Allows way to set tables that can only be read from.</typeparam>
[ApiController]
[Route("[controller]")]
public abstract class BaseEntityController<TEntityService, TEntity, TEntitySummary, TListArgs, TCreateOrUpdateArgs,
    TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext> :
    AuthenticatedController
    where TEntity : class, IEntity, new()
    where TEntitySummary : EntitySummary, new()
    where TListArgs : BaseListArgs, new()
    where TCreateOrUpdateArgs : BaseSetArgs, new()
    where TCreateOrUpdateRequest : IRequest, new()
    where TCreateResponse : CreateResponse, new()
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TUpdateResponse : UpdateResponse, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
    where TEntityService : BaseEntityService<TEntity, TEntitySummary, TListArgs, TCreateOrUpdateArgs,
        TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
{
    protected TEntityService EntityService { get; init; }

    protected BaseEntityController(TEntityService entityService)
    {
        EntityService = entityService;
    }

    [HttpPost]
    public virtual async Task<TCreateResponse> CreateAsync([FromQuery] TCreateOrUpdateArgs args,
        [FromBody] TCreateOrUpdateRequest request)
    {
        return await EntityService.CreateAsync(args, request);
    }

    [HttpGet]
    public virtual async Task<ActionResult<TListResponse>> ListAsync([FromQuery] TListArgs args)
    {
        var response = await EntityService.ListAsync(args);
        return Ok(response);
    }

    [HttpGet("{id:int}")]
    public virtual async Task<ActionResult<TEntitySummary>> ViewAsync([FromQuery] TListArgs args)
    {
        args.Id = Convert.ToInt32(RouteData.Values["id"]);
        var response = await EntityService.ViewAsync(args);
        return Ok(response);
    }

    [HttpPut("{id:int}")]
    public virtual async Task<ActionResult<TUpdateResponse>> UpdateAsync([FromQuery] TCreateOrUpdateArgs args,
        [FromBody] TCreateOrUpdateRequest request)
    {
        args.Id = Convert.ToInt32(RouteData.Values["id"]);
        var response = await EntityService.UpdateAsync(args, request);
        return Ok(response);
    }

    [HttpDelete("{id:int}")]
    public virtual async Task<ActionResult> DeleteAsync([FromQuery] TCreateOrUpdateArgs args)
    {
        args.Id = Convert.ToInt32(RouteData.Values["id"]);
        await EntityService.DeleteAsync(args);
        return Ok();
    }
}
