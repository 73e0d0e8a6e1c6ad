/*
 * Base controller that keeps the injected manager and, through AuthenticatedController, exposes
 * the caller's token for its calls.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Common.WebService;

[ApiController]
[Route("[controller]")]
public class GatewayController<TManager> : AuthenticatedController
    where TManager : BaseManager
{
    protected TManager Manager { get; init; }

    public GatewayController(TManager manager)
    {
        Manager = manager;
    }
}
