/*
 * Exposes POST, GET, GET by id, PUT by id and DELETE by id on the controller's route. Each
 * forwards to the matching manager call with the raw Authorization header value, prefix included,
 * and answers 200 with the manager's result. Args come from the query string. On id routes the id
 * segment is then copied into args.Id, replacing any id given in the query.
 */
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Common.WebService;

public class GatewayCrudController<TManager, TEntitySummary, TCreateRequest, TCreateArgs, TCreateResponse,
        TListResponse, TListArgs, TUpdateRequest, TUpdateResponse, TUpdateArgs> :
    GatewayController<TManager>
    where TManager : BaseCrudManager<TEntitySummary, TCreateRequest, TCreateArgs, TCreateResponse, TListResponse,
        TListArgs, TUpdateRequest, TUpdateResponse, TUpdateArgs>
    where TEntitySummary : EntitySummary, new()
    where TCreateRequest : Request
    where TCreateArgs : BaseSetArgs
    where TCreateResponse : CreateResponse
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TListArgs : BaseListArgs
    where TUpdateRequest : Request
    where TUpdateResponse : UpdateResponse, new()
    where TUpdateArgs : BaseSetArgs
{
    public GatewayCrudController(TManager manager) : base(manager)
    {
    }

    [HttpPost]
    public virtual async Task<ActionResult<TCreateResponse>> CreateAsync([FromQuery] TCreateArgs args, TCreateRequest request)
    {
        var response = await Manager.CreateAsync(AuthToken, args, request);
        return Ok(response);
    }

    [HttpGet]
    public virtual async Task<ActionResult<TListResponse>> ListAsync([FromQuery] TListArgs args)
    {
        var response = await Manager.ListAsync(AuthToken, args);
        return Ok(response);
    }

    [HttpGet("{id:int}")]
    public virtual async Task<ActionResult<TEntitySummary>> ViewAsync([FromQuery] TListArgs args)
    {
        // The int route constraint lets only numeric ids reach this action. For a request to
        // /Orders/42, Convert.ToInt32 turns the route value "42" into 42.
        args.Id = Convert.ToInt32(RouteData.Values["id"]);
        var response = await Manager.ViewAsync(AuthToken, args);
        return Ok(response);
    }

    [HttpPut("{id:int}")]
    public virtual async Task<ActionResult<TUpdateResponse>> UpdateAsync([FromQuery] TUpdateArgs args, TUpdateRequest request)
    {
        args.Id = Convert.ToInt32(RouteData.Values["id"]);
        var response = await Manager.UpdateAsync(AuthToken, args, request);
        return Ok(response);
    }

    [HttpDelete("{id:int}")]
    public virtual async Task<ActionResult> DeleteAsync([FromQuery] TUpdateArgs args)
    {
        args.Id = Convert.ToInt32(RouteData.Values["id"]);
        // Delete works only if the manager overrides GetDeleteEndpoint; otherwise its
        // NotSupportedException propagates out of this action.
        await Manager.DeleteAsync(AuthToken, args);
        return Ok();
    }
}
