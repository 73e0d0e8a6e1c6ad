/*
 * Adds ExceptionHandlingMiddleware to the app pipeline through UseExceptionHandling.
 */
namespace Aura.Common.WebService.Middleware;

public static class MiddlewareExtensions
{
    public static IApplicationBuilder UseExceptionHandling(this IApplicationBuilder builder)
    {
        return builder.UseMiddleware<ExceptionHandlingMiddleware>();
    }
}
