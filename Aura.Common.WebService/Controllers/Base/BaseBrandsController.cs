using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Aura.Common.Database;
using Aura.Common.Database.Interfaces;
using Aura.Common.Database.Services.Base;
using Aura.Common.Interfaces;
using Aura.Common.WebService.Services.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Common.WebService.Controllers.Base;

/// <summary>
/// This class is a <see cref="BaseEntityController{TCreateOrUpdateRequest,TCreateResp, TListResp,TUpdateResp, TReadWrite, TReadOnly}"/> which has the routes for list, view,
/// create, update with a {brandId} url parameter.
/// </summary>
/// <typeparam name="TEntityService">This constrains to the dbcontext of a <see cref="BaseEntityService{TEntity,TEntitySummary, TCreateArgs,TUpdateArgs, TCreateOrUpdateRequest,TCreateResponse,TListResponse, TUpdateResp, TReadWriteDbContext, TReadOnlyDbContext}"/></typeparam>
/// <typeparam name="TEntity"></typeparam>
/// <typeparam name="TEntitySummary"></typeparam>
/// <typeparam name="TGetArgs"></typeparam>
/// <typeparam name="TSetArgs"></typeparam>
/// <typeparam name="TListResponse"></typeparam>
/// <typeparam name="TCreateOrUpdateRequest"></typeparam>
/// <typeparam name="TCreateResponse"></typeparam>
/// <typeparam name="TUpdateResponse"></typeparam>
/// <typeparam name="TReadWriteDbContext"></typeparam>
/// <typeparam name="TReadOnlyDbContext"></typeparam>
public class BaseBrandsController<TEntityService, TEntity, TEntitySummary, TGetArgs, TSetArgs, TListResponse, TCreateOrUpdateRequest, TCreateResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext> : BaseEntityController<TEntityService, TEntity, TEntitySummary, TGetArgs, TSetArgs, TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
    where TEntityService : BaseEntityService<TEntity, TEntitySummary, TGetArgs, TSetArgs, TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
    where TEntity : class, IEntity, IBrandId, new()
    where TEntitySummary : EntitySummary, new()
    where TGetArgs : BaseBrandListArgs, new()
    where TSetArgs : BaseBrandSetArgs, new()
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TCreateOrUpdateRequest : IRequest, new()
    where TCreateResponse : CreateResponse, new()
    where TUpdateResponse : UpdateResponse, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
{
    /// <summary>
    /// Only forwards the service; routes come from the overrides below and everything else from the
    /// base entity controller.
    /// </summary>
    public BaseBrandsController(TEntityService entityService) : base(entityService)
    {
    }

    /// <summary>
    /// Each action answers at both brands/{brandId} and {brandId}. The :int constraint keeps
    /// non-numeric segments from matching these routes.
    /// </summary>
    [HttpPost("brands/{brandId:int}")]
    [HttpPost("{brandId:int}")]
    public override async Task<TCreateResponse> CreateAsync(TSetArgs args, TCreateOrUpdateRequest request)
    {
        // Args are configured before the base call, so an override of ConfigureArgs sees them
        // first and can change them before the base action uses them.
        await ConfigureArgs(args);
        return await base.CreateAsync(args, request);
    }

    [HttpGet("brands/{brandId:int}")]
    [HttpGet("{brandId:int}")]
    public override async Task<ActionResult<TListResponse>> ListAsync([FromQuery] TGetArgs args)
    {
        await ConfigureArgs(args);
        return await base.ListAsync(args);
    }

    /// <summary>
    /// Both brandId and id must be in the path; a request carrying only brandId matches the list
    /// route instead.
    /// </summary>
    [HttpGet("brands/{brandId:int}/{id:int}")]
    [HttpGet("{brandId:int}/{id:int}")]
    public override async Task<ActionResult<TEntitySummary>> ViewAsync(TGetArgs args)
    {
        await ConfigureArgs(args);
        return await base.ViewAsync(args);
    }

    [HttpPut("brands/{brandId:int}/{id:int}")]
    [HttpPut("{brandId:int}/{id:int}")]
    public override async Task<ActionResult<TUpdateResponse>> UpdateAsync(TSetArgs args, TCreateOrUpdateRequest request)
    {
        await ConfigureArgs(args);
        return await base.UpdateAsync(args, request);
    }
    
    /// <summary>
    /// These default hooks do nothing. They are virtual and split by args type, so a derived
    /// controller can treat list and view args apart from create and update args.
    /// </summary>
    protected virtual Task ConfigureArgs(TGetArgs args) => Task.CompletedTask;
    protected virtual Task ConfigureArgs(TSetArgs args) => Task.CompletedTask;
}

/// <summary>
/// Specifies the same type for the <see cref="TGetArgs"/>, <see cref="TSetArgs"/> and <see cref="TCreateResponse"/> if you don't want to use any custom inheritance in those levels
/// </summary>
/// <typeparam name="TEntityService"></typeparam>
/// <typeparam name="TEntity"></typeparam>
/// <typeparam name="TEntitySummary"></typeparam>
/// <typeparam name="TCreateOrUpdateRequest"></typeparam>
/// <typeparam name="TReadWriteDbContext"></typeparam>
/// <typeparam name="TReadOnlyDbContext"></typeparam>
public class BaseBrandsController<TEntityService, TEntity, TEntitySummary, TCreateOrUpdateRequest, TReadWriteDbContext, TReadOnlyDbContext> : BaseBrandsController<TEntityService, TEntity, TEntitySummary, BaseBrandListArgs, BaseBrandSetArgs,  ListResponse<TEntitySummary>, TCreateOrUpdateRequest, CreateResponse, UpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
    where TEntityService : BaseEntityService<TEntity, TEntitySummary, BaseBrandListArgs, BaseBrandSetArgs, TCreateOrUpdateRequest,CreateResponse, ListResponse<TEntitySummary>,UpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
    where TEntity : class, IEntity, IBrandId, new()
    where TEntitySummary : EntitySummary, new()
    where TCreateOrUpdateRequest : IRequest, new()
    where TReadWriteDbContext : IReadWriteDbContext
    where TReadOnlyDbContext : IReadOnlyDbContext
{
    /// <summary>
    /// This variant fixes the args to BaseBrandListArgs and BaseBrandSetArgs and the responses to
    /// ListResponse, CreateResponse and UpdateResponse, so the service must use those same types.
    /// </summary>
    public BaseBrandsController(TEntityService entityService) : base(entityService)
    {
    }
}
