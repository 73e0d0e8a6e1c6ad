/*
 * Backs the register page. OnGet loads nothing, so the page renders without server-side data.
 */
using Aura.Service.InStore.Managers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Aura.Service.InStore.Pages
{
    public class RegisterModel : PageModel
    {
        public void OnGet()
        {
        }
    }
}
