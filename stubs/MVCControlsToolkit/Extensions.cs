/*
 * Stand-in for the controls toolkit's registration. Site 1 registers under a name ("Standard"),
 * site 2 with no arguments; either way MVC gets the binder that rebuilds each posted model as the
 * kind the page showed.
 */
using System;
using System.Web.Mvc;

namespace MVCControlsToolkit.Core
{
    public static class Extensions
    {
        public static void Register(object settings = null, string name = null)
        {
            ModelBinders.Binders.DefaultBinder = new KindModelBinder();
        }
    }

    /// <summary>
    /// Binds a model as the subclass that its posted "ModelType" field names, so that the fields
    /// and annotations of that kind are bound and validated.
    /// </summary>
    public class KindModelBinder : DefaultModelBinder
    {
        protected override object CreateModel(ControllerContext controllerContext, ModelBindingContext bindingContext, Type modelType)
        {
            var posted = bindingContext.ValueProvider.GetValue(bindingContext.ModelName + ".ModelType");
            var kind = posted == null ? null : modelType.Assembly.GetType(posted.AttemptedValue);
            if (kind == null || !modelType.IsAssignableFrom(kind))
                return base.CreateModel(controllerContext, bindingContext, modelType);
            bindingContext.ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, kind);
            return Activator.CreateInstance(kind);
        }
    }
}
