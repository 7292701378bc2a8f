/*
 * Hooked by WebActivator to run before the application starts, it registers the MVC Controls
 * Toolkit extensions under the name "Standard".
 */
using System.Web;
using MVCControlsToolkit.Core;
using MVCControlsToolkit.DataAnnotations;
using MvcApplication1;

[assembly: WebActivator.PreApplicationStartMethod(typeof(MvcApplication1.App_Start.MySuperPackage), "PreStart")]
namespace MvcApplication1.App_Start
{
	public static class MySuperPackage {
		public static void PreStart() {
			Extensions.Register(null, "Standard");
            
		}
	}
}
