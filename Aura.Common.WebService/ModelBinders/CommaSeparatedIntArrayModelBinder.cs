/*
 * Binds a comma-separated value such as "1, 2,3" to int[] or int?[]. The provider returns this
 * binder only for those two types, so MVC uses its other binders for the rest. An absent or empty
 * value binds to null, and any entry that is not an integer makes binding fail with a model error.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Aura.Common.WebService.ModelBinders;

/// <remarks>
/// Caller must verify <see cref="ModelBindingContext.ModelMetadata"/> parameter has
/// <see cref="System.Type.IsArray"/> property of <see langword="true"/> before calling.
/// </remarks>
public class CommaSeparatedIntArrayModelBinder : IModelBinder
{
    public Task BindModelAsync(ModelBindingContext bindingContext)
    {
        if (bindingContext == null)
        {
            throw new ArgumentNullException(nameof(bindingContext));
        }

        var modelName = bindingContext.ModelName;
        ValueProviderResult valueProviderResult = bindingContext.ValueProvider.GetValue(modelName);

        if (valueProviderResult == ValueProviderResult.None)
        {
            bindingContext.Result = ModelBindingResult.Success(null);
            return Task.CompletedTask;
        }

        // Only the first value is used, so with repeated keys such as ids=1&ids=2 the second value
        // is ignored.
        string value = valueProviderResult.FirstValue;

        //Check if the argument value is null or empty
        if (string.IsNullOrEmpty(value))
        {
            bindingContext.Result = ModelBindingResult.Success(null);
            return Task.CompletedTask;
        }

        // RemoveEmptyEntries drops empty parts, so "1,,2" binds to [1, 2]. A part made only of
        // spaces, as in "1, ,2", still fails int.TryParse after Trim.
        string[] stringValues = value.Split(',', StringSplitOptions.RemoveEmptyEntries);
        List<int> intValues = new List<int>();

        foreach (string s in stringValues)
        {
            if (int.TryParse(s.Trim(), out int intValue))
            {
                intValues.Add(intValue);
            }
            else
            {
                // The first bad entry stops binding: "1,x" records "Invalid integer value: x" and
                // nothing is bound.
                bindingContext.ModelState.TryAddModelError(modelName, "Invalid integer value: " + s);
                bindingContext.Result = ModelBindingResult.Failed();
                return Task.CompletedTask;
            }
        }

        // The array must match the parameter type exactly, so for int?[] each int is wrapped as
        // nullable, and no element is ever null.
        bindingContext.Result = ModelBindingResult.Success(bindingContext.ModelType == typeof(int?[])
            ? intValues.Select(x => (int?)x).ToArray()
            : intValues.ToArray());
        return Task.CompletedTask;
    }
}

public class CommaSeparatedIntArrayModelBinderProvider : IModelBinderProvider
{
    /// <summary>
    /// Returning null lets MVC try the next provider.
    /// </summary>
    public IModelBinder? GetBinder(ModelBinderProviderContext context)
    {
        var modelType = context.Metadata.ModelType;

        if (modelType == typeof(int[]) || modelType == typeof(int?[]))
        {
            return new CommaSeparatedIntArrayModelBinder();
        }

        return null;
    }
}
