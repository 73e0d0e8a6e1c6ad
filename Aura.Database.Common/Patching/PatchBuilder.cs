/*
 * Turns a dictionary of request values into one Entity Framework Core bulk update on a query. The
 * constructor fills two static reflection caches for the request model and entity types, then
 * validates and converts the incoming values at once, throwing a single ArgumentException that
 * lists every problem. Fluent methods then record exclusions, an allow-list, request-to-entity
 * renames, extra checks, forced entity values and callbacks. ExecuteAsync filters the validated
 * values through that state, builds a chained SetProperty expression, runs ExecuteUpdateAsync and
 * then awaits the callbacks with the row count.
 */
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using Aura.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace Aura.Database.Common.Patching;

/// <summary>
/// Reflection snapshot of one request-model property. IsNullable is true for any reference type or
/// Nullable&lt;T&gt;, so string and int? report true while int reports false.
/// </summary>
public readonly struct PropertyValidationInfo
{
    public string Name { get; }
    public Type Type { get; }
    public bool IsNullable { get; }
    public ValidationAttribute[] ValidationAttributes { get; }

    public PropertyValidationInfo(string name, Type type, bool isNullable, ValidationAttribute[] validationAttributes)
    {
        Name = name;
        Type = type;
        IsNullable = isNullable;
        ValidationAttributes = validationAttributes;
    }
}

/// <summary>
/// Built with the query and raw values, configured by chained calls, then run once by ExecuteAsync.
/// ValidateIfPresent and ForceSet act on the validated values when called; the other configuration
/// is read only inside ExecuteAsync.
/// </summary>
public class PatchBuilder<TEntity, TRequestModel> where TEntity : class
{
    private readonly IQueryable<TEntity> _query;
    /// <summary>
    /// Holds request-side names from raw strings or request expressions, matched case-insensitively
    /// against validated keys before any mapping is applied.
    /// </summary>
    private readonly HashSet<string> _excludedColumns = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Request property name to entity property name; consulted only for values that were not
    /// forced.
    /// </summary>
    private readonly Dictionary<string, string> _propertyMappings = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Static fields of a generic class exist once per closed PatchBuilder type, so this cache is
    /// shared by every builder with the same type pair and keyed by the request model type.
    /// </summary>
    private static readonly SizeLimitedCache<Type, Dictionary<string, PropertyValidationInfo>> _requestModelCache = new();
    /// <summary>
    /// Per entity type: a case-insensitive map of its public properties and the SetProperty
    /// overload used to build the update expression.
    /// </summary>
    private static readonly SizeLimitedCache<Type, (Dictionary<string, PropertyInfo> PropertyMap, MethodInfo SetPropertyMethod)> _entityCache = new();
    /// <summary>
    /// Filled by the constructor with validated values; ForceSet also writes entity-side names into
    /// it.
    /// </summary>
    private readonly Dictionary<string, object?> _validatedProperties;
    private bool _silentlyIgnoreExcluded;
    /// <summary>
    /// Null means no allow-list. Only a call whose condition is true sets it, and a later such call
    /// replaces the earlier set.
    /// </summary>
    private (bool IsRestricted, HashSet<string> AllowedProperties)? _excludeAllExceptIf;
    /// <summary>
    /// Each callback receives the affected row count and is awaited in registration order, even
    /// when no update runs and the count is 0.
    /// </summary>
    private readonly List<Func<int, Task>> _afterPatchActions = new();
    /// <summary>
    /// Names listed here skip the allow-list, the exclusions and the mapping in ExecuteAsync.
    /// </summary>
    private readonly HashSet<string> _forcedEntityProperties = new(StringComparer.OrdinalIgnoreCase);

    internal PatchBuilder(IQueryable<TEntity> query, Dictionary<string, object?> propertiesToUpdate)
    {
        _query = query;

        // Runs the reflection only when this request type is not cached yet;
        // ValidateAndPrepareProperties and ValidatePropertyMapping read the entry with Get.
        _requestModelCache.GetOrAdd(typeof(TRequestModel), type =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new PropertyValidationInfo(
                    p.Name,
                    p.PropertyType,
                    !p.PropertyType.IsValueType ||
                    p.PropertyType.IsGenericType &&
                    p.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>),
                    p.GetCustomAttributes<ValidationAttribute>().ToArray()))
                .ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase));

        // Single picks the two-parameter SetProperty whose second parameter is a constructed
        // generic type, the value-selector form, and throws unless exactly one overload matches.
        _entityCache.GetOrAdd(typeof(TEntity), type => (
            PropertyMap: type.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase),
            SetPropertyMethod: typeof(SetPropertyCalls<TEntity>)
                .GetMethods()
                .Single(m => m.Name == "SetProperty" && m.GetParameters().Length == 2 &&
                             m.GetParameters()[1].ParameterType.IsGenericType)
        ));

        // Must come after the cache calls above, because validation reads the request-model entry.
        _validatedProperties = ValidateAndPrepareProperties(propertiesToUpdate);
    }

    /// <summary>
    /// String names are not checked against any type here; one that never matches a validated key
    /// has no effect.
    /// </summary>
    public PatchBuilder<TEntity, TRequestModel> Exclude(params string[] columnNames)
    {
        foreach (string? column in columnNames)
        {
            _excludedColumns.Add(column);
        }

        return this;
    }

    public PatchBuilder<TEntity, TRequestModel> Exclude(
        params Expression<Func<TRequestModel, object>>[] propertyExpressions)
    {
        foreach (var expression in propertyExpressions)
        {
            string propertyName = GetPropertyName(expression);
            _excludedColumns.Add(propertyName);
        }

        return this;
    }

    /// <summary>
    /// Makes excluded values drop silently instead of throwing; allow-list violations still throw.
    /// </summary>
    public PatchBuilder<TEntity, TRequestModel> SilentlyIgnoreExcluded()
    {
        _silentlyIgnoreExcluded = true;
        return this;
    }

    /// <summary>
    /// When the condition is false the builder is left unchanged, so an earlier allow-list stays in
    /// force.
    /// </summary>
    public PatchBuilder<TEntity, TRequestModel> ExcludeAllExceptIf(bool condition,
        params Expression<Func<TRequestModel, object>>[] propertyExpressions)
    {
        if (condition)
        {
            var allowed = propertyExpressions.Select(expr => GetPropertyName(expr)).ToArray();
            _excludeAllExceptIf = (condition, new HashSet<string>(allowed, StringComparer.OrdinalIgnoreCase));
        }

        return this;
    }

    /// <summary>
    /// Checks both names exist and have compatible types before recording; a second Map for the
    /// same request name replaces the first target.
    /// </summary>
    public PatchBuilder<TEntity, TRequestModel> Map<TProperty>(
        Expression<Func<TRequestModel, TProperty>> requestProperty,
        Expression<Func<TEntity, TProperty>> entityProperty)
    {
        string requestPropName = GetPropertyName(requestProperty);
        string entityPropName = GetPropertyName(entityProperty);

        ValidatePropertyMapping(requestPropName, entityPropName);
        _propertyMappings[requestPropName] = entityPropName;
        return this;
    }

    /// <summary>
    /// Gathers every error before throwing, so one call reports all bad fields. Keys named Id in
    /// any casing are dropped before validation and never reach the update.
    /// </summary>
    private Dictionary<string, object?> ValidateAndPrepareProperties(Dictionary<string, object?> propertiesToUpdate)
    {
        var validPropertyInfo = _requestModelCache.Get(typeof(TRequestModel));
        var validationErrors = new List<string>();
        var validatedProperties = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        bool hasInvalidProperties = false;

        foreach (var kvp in propertiesToUpdate.Where(kvp => !string.Equals(kvp.Key, "Id", StringComparison.OrdinalIgnoreCase)))
        {
            string propertyName = kvp.Key;
            object? value = kvp.Value;
            bool propertyHasValidationErrors = false;

            // Unknown names also set hasInvalidProperties, which appends the sorted list of valid
            // names to the final message.
            if (!validPropertyInfo.TryGetValue(propertyName, out PropertyValidationInfo propInfo))
            {
                validationErrors.Add($"'{propertyName}' is not a valid property");
                hasInvalidProperties = true;
                continue;
            }

            // Only string input is parsed here; other values for a DateTime property go on to the
            // general conversion below.
            if (propInfo.Type == typeof(DateTime) || propInfo.Type == typeof(DateTime?))
            {
                if (value is string stringValue)
                {
                    if (stringValue.TryParseDateTime(out DateTime parsedDate))
                    {
                        value = parsedDate;
                    }
                    else
                    {
                        validationErrors.Add($"Property '{propertyName}' has an invalid DateTime format: '{value}'");
                        continue;
                    }
                }
            }

            if (propInfo.Type == typeof(Guid) || propInfo.Type == typeof(Guid?))
            {
                if (value is string stringValue)
                {
                    if (Guid.TryParse(stringValue, out Guid parsedGuid))
                    {
                        value = parsedGuid;
                    }
                    else
                    {
                        validationErrors.Add($"Property '{propertyName}' has an invalid Guid format: '{value}'");
                        continue;
                    }
                }
            }

            // The null check follows string parsing because a parsed string is never null;
            // reference-type properties report IsNullable true, so null clears them.
            if (value == null)
            {
                // A null for a value-type property such as int is an error; for int? or string it
                // is stored as null and later clears the column.
                if (!propInfo.IsNullable)
                {
                    validationErrors.Add($"Property '{propertyName}' cannot be null");
                }
                else
                {
                    validatedProperties[propertyName] = null;
                }

                continue;
            }


            // Accepts the value only as IEnumerable<object>, as deserialized arrays often arrive.
            // Null elements are dropped and each remaining element goes through Convert.ToInt32,
            // so [1, null, "3"] becomes a List<int> of 1 and 3. Attribute validation is skipped
            // for this result. A value that is not IEnumerable<object> falls through to the
            // conversion below.
            if (IsIntegerEnumerable(propInfo.Type))
            {
                var enumerable = value as IEnumerable<object>;
                if (enumerable != null)
                {
                    try
                    {
                        // ToList runs the conversion inside the try, so one bad element such as
                        // "x" fails the whole property.
                        value = enumerable
                            .Where(x => x != null)
                            .Select(x => Convert.ToInt32(x))
                            .ToList();

                        validatedProperties[propertyName] = value;
                        continue;
                    }
                    catch (Exception)
                    {
                        validationErrors.Add($"Property '{propertyName}' contains non-integer values");
                        continue;
                    }
                }
            }


            // Enum values arrive as numbers or numeric strings; Enum.ToObject does not check that
            // the number names a defined member, so any int converts. Validation attributes are
            // not run on enums.
            Type underlyingType = propInfo.Type.GetUnderlyingType();
            if (underlyingType.IsEnum)
            {
                try
                {
                    int intValue = Convert.ToInt32(value);
                    value = Enum.ToObject(underlyingType, intValue);
                    validatedProperties[propertyName] = value;
                    continue;
                }
                catch (Exception)
                {
                    validationErrors.Add(
                        $"Property '{propertyName}' cannot convert value '{value}' to enum type '{underlyingType.Name}'");
                    continue;
                }
            }

            // Converts to the type returned by GetUnderlyingType, for example the string "42" to
            // 42 for an int property. Only these three exception types become validation errors;
            // any other propagates.
            try
            {
                value = Convert.ChangeType(value, underlyingType);
            }
            catch (Exception ex) when (ex is InvalidCastException or OverflowException or FormatException)
            {
                validationErrors.Add($"Property '{propertyName}' cannot convert value '{value}' to type '{underlyingType.Name}'");
                continue;
            }

            // CompareAttribute is skipped because it reads the other property from the context's
            // object instance, which here is a bare object.
            foreach (var validationAttr in propInfo.ValidationAttributes)
            {
                if (validationAttr is CompareAttribute)
                {
                    continue;
                }

                var validationContext =
                    new ValidationContext(new object())
                    {
                        MemberName = propertyName,
                        DisplayName = propertyName
                    };

                var result = validationAttr.GetValidationResult(value, validationContext);
                // A property that fails any attribute is left out, but the method still throws at
                // the end because an error was recorded.
                if (result != ValidationResult.Success)
                {
                    string errorMessage = result?.ErrorMessage ?? "Validation failed";
                    validationErrors.Add($"Property '{propertyName}': {errorMessage}");
                    propertyHasValidationErrors = true;
                }
            }

            if (!propertyHasValidationErrors)
            {
                validatedProperties[propertyName] = value;
            }
        }

        // Errors are joined with "; ", for example "Property 'Age' cannot be null; 'Foo' is not a
        // valid property", and the valid-name list is added only when an unknown name was present.
        if (validationErrors.Any())
        {
            string errorMessage = string.Join("; ", validationErrors);
            if (hasInvalidProperties)
            {
                string validProps = string.Join("', '", validPropertyInfo.Keys.OrderBy(x => x));
                throw new ArgumentException(
                    $"PATCH request failed validation: {errorMessage}. Valid properties are: '{validProps}'.");
            }

            throw new ArgumentException(
                $"PATCH request failed validation: {errorMessage}.");
        }

        return validatedProperties;
    }

    /// <summary>
    /// Checks the already-validated value at call time. An absent property passes, a null becomes
    /// default(TProperty), and a value that cannot be converted to TProperty is let through
    /// unchecked. Only a false condition throws.
    /// </summary>
    public PatchBuilder<TEntity, TRequestModel> ValidateIfPresent<TProperty>(
        Expression<Func<TRequestModel, TProperty>> propertyExpression,
        Func<TProperty, bool> condition,
        string? errorMessage = null)
    {
        string propertyName = GetPropertyName(propertyExpression);

        if (_validatedProperties.TryGetValue(propertyName, out var value))
        {
            TProperty typedValue;
            try
            {
                if (value == null)
                {
                    typedValue = default!;
                }
                else
                {
                    var targetType = typeof(TProperty);
                    var convertType = Nullable.GetUnderlyingType(targetType) ?? targetType;
                    typedValue = value is TProperty typed ? typed : (TProperty)Convert.ChangeType(value, convertType);
                }
            }
            catch (Exception)
            {
                return this;
            }

            if (!condition(typedValue))
            {
                throw new ArgumentException(errorMessage ?? $"Validation failed for property '{propertyName}'");
            }
        }

        return this;
    }

    /// <summary>
    /// Stores the value under the entity property name, overwriting any request value with the same
    /// name in any casing. It is not validated here; CreateMultiUpdateExpression rejects a name
    /// that is missing or not writable on the entity.
    /// </summary>
    public PatchBuilder<TEntity, TRequestModel> ForceSet<TProperty>(
        Expression<Func<TEntity, TProperty>> propertyExpression, TProperty value)
    {
        string propertyName = GetPropertyName(propertyExpression);
        _validatedProperties[propertyName] = value;
        _forcedEntityProperties.Add(propertyName);
        return this;
    }

    public PatchBuilder<TEntity, TRequestModel> OnPatched(Func<int, Task> action)
    {
        _afterPatchActions.Add(action);
        return this;
    }

    /// <summary>
    /// Boxing a value-type member to object wraps it in a Convert node, so x =&gt; x.Age arrives as
    /// a UnaryExpression and is unwrapped. Nested access such as x =&gt; x.Owner.Name is rejected,
    /// and a body that is no member access at all throws ArgumentException.
    /// </summary>
    private static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> expression)
    {
        MemberExpression? memberExpression = expression.Body as MemberExpression;
        if (memberExpression == null && expression.Body is UnaryExpression unaryExpression)
        {
            memberExpression = unaryExpression.Operand as MemberExpression;
        }

        if (memberExpression == null)
        {
            throw new ArgumentException("Expression must be a property access", nameof(expression));
        }

        if (memberExpression.Expression is MemberExpression)
        {
            throw new NotSupportedException(
                "Navigation properties are not supported in PATCH operations. Use a separate update operation for related entities.");
        }

        return memberExpression.Member.Name;
    }

    /// <summary>
    /// Uses both caches, so it relies on the constructor having filled them for these types.
    /// </summary>
    private void ValidatePropertyMapping(string sourcePropertyName, string targetPropertyName)
    {
        var requestModelProps = _requestModelCache.Get(typeof(TRequestModel));

        var entityModelProps = _entityCache.Get(typeof(TEntity)).PropertyMap;

        if (!requestModelProps.ContainsKey(sourcePropertyName))
        {
            throw new ArgumentException(
                $"Source property '{sourcePropertyName}' does not exist on type '{typeof(TRequestModel).Name}'");
        }

        if (!entityModelProps.ContainsKey(targetPropertyName))
        {
            throw new ArgumentException(
                $"Target property '{targetPropertyName}' does not exist on type '{typeof(TEntity).Name}'");
        }

        var sourceProperty = requestModelProps[sourcePropertyName];
        var targetProperty = entityModelProps[targetPropertyName];

        if (!AreTypesCompatible(sourceProperty.Type, targetProperty.PropertyType))
        {
            throw new ArgumentException(
                $"Property mapping from '{sourcePropertyName}' ({sourceProperty.Type.Name}) to '{targetPropertyName}' ({targetProperty.PropertyType.Name}) is not type compatible");
        }
    }

    /// <summary>
    /// Matches IEnumerable&lt;int&gt; and the listed generic collection shapes over int directly,
    /// and anything else, such as int[], through its implemented IEnumerable&lt;int&gt; interface.
    /// </summary>
    private static bool IsIntegerEnumerable(Type type)
    {
        if (type == typeof(IEnumerable<int>))
        {
            return true;
        }

        if (type.IsGenericType)
        {
            var genericTypeDef = type.GetGenericTypeDefinition();
            if (genericTypeDef == typeof(IEnumerable<>) ||
                genericTypeDef == typeof(ICollection<>) ||
                genericTypeDef == typeof(IList<>) ||
                genericTypeDef == typeof(List<>))
            {
                return type.GetGenericArguments().FirstOrDefault() == typeof(int);
            }
        }

        return type.GetInterfaces().Any(i =>
            i.IsGenericType &&
            i.GetGenericTypeDefinition() == typeof(IEnumerable<>) &&
            i.GetGenericArguments().FirstOrDefault() == typeof(int));
    }

    /// <summary>
    /// Equal types pass; otherwise both are reduced with GetUnderlyingType and compared.
    /// </summary>
    private static bool AreTypesCompatible(Type sourceType, Type targetType)
    {
        if (sourceType == targetType)
        {
            return true;
        }

        var sourceUnderlying = sourceType.GetUnderlyingType();
        var targetUnderlying = targetType.GetUnderlyingType();

        return sourceUnderlying == targetUnderlying;
    }

    /// <summary>
    /// Builds s =&gt; s.SetProperty(g =&gt; g.A, g =&gt; a).SetProperty(g =&gt; g.B, g =&gt; b),
    /// one call per entry, each chained onto the previous body.
    /// </summary>
    private Expression<Func<SetPropertyCalls<TEntity>, SetPropertyCalls<TEntity>>> CreateMultiUpdateExpression(
        Dictionary<string, object?> propertiesToUpdate)
    {
        var setPropertyCallsParam = Expression.Parameter(typeof(SetPropertyCalls<TEntity>), "s");
        Expression bodyExpr = setPropertyCallsParam;

        var (propertyMap, setPropertyMethod) = _entityCache.Get(typeof(TEntity));
        foreach (var kvp in propertiesToUpdate)
        {
            string propertyName = kvp.Key;
            object? value = kvp.Value;

            // Mapped and forced names reach here without earlier checks, so an unknown or
            // read-only entity property fails at this point.
            if (!propertyMap.TryGetValue(propertyName, out PropertyInfo? prop) || !prop.CanWrite)
            {
                throw new ArgumentException(
                    $"'{propertyName}' is not a valid, writable property on type '{typeof(TEntity).Name}'.");
            }


            var entityParam = Expression.Parameter(typeof(TEntity), "g");
            var propExpr = Expression.Property(entityParam, prop.Name);
            var propertySelector = Expression.Lambda(propExpr, entityParam);

            // A null is refused only for a non-nullable value-type entity property; reference
            // types and Nullable<T> get a typed null constant.
            if (value == null)
            {
                var isNullable = Nullable.GetUnderlyingType(prop.PropertyType) != null;
                if (!isNullable && prop.PropertyType.IsValueType)
                {
                    throw new InvalidOperationException(
                        $"Cannot assign null to non-nullable property '{propertyName}' of type '{prop.PropertyType.Name}'.");
                }
            }

            Expression valueExpr;
            var propertyType = prop.PropertyType;
            if (value == null)
            {
                valueExpr = Expression.Constant(null, propertyType);
            }
            else
            {
                // For an int? property and the value 5, the constant is typed int and then
                // converted to int?, so the value expression's type matches the property type
                // given to MakeGenericMethod.
                Type? underlyingType = Nullable.GetUnderlyingType(propertyType);

                // Fall back to the property type itself when it is not a Nullable<...>.
                underlyingType ??= propertyType;

                valueExpr = Expression.Constant(value, underlyingType);

                if (underlyingType != propertyType)
                {
                    // wrap to Nullable<...>
                    valueExpr = Expression.Convert(valueExpr, propertyType);
                }
            }

            var valueSelector = Expression.Lambda(valueExpr, entityParam);
            var genericSetProp = setPropertyMethod.MakeGenericMethod(prop.PropertyType);

            bodyExpr = Expression.Call(bodyExpr, genericSetProp, propertySelector, valueSelector);
        }

        return Expression.Lambda<Func<SetPropertyCalls<TEntity>, SetPropertyCalls<TEntity>>>(bodyExpr, setPropertyCallsParam);
    }


    /// <summary>
    /// Each validated value first goes through the allow-list, then the exclusions, then the
    /// mapping. Every violation is collected, and allow-list errors are thrown before exclusion
    /// errors. If two names map to the same entity property, the one enumerated last wins.
    /// </summary>
    public async Task<int> ExecuteAsync()
    {
        var finalUpdates = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        var excludedProperties = new List<string>();
        var restrictedProperties = new List<string>();

        HashSet<string>? allowedSet = null;
        if (_excludeAllExceptIf.HasValue && _excludeAllExceptIf.Value.IsRestricted)
        {
            allowedSet = _excludeAllExceptIf.Value.AllowedProperties;
        }

        foreach (var kvp in _validatedProperties)
        {
            string originalName = kvp.Key;
            object? value = kvp.Value;

            bool forced = _forcedEntityProperties.Contains(originalName);

            if (!forced && allowedSet != null && !allowedSet.Contains(originalName))
            {
                restrictedProperties.Add(originalName);
                continue;
            }

            if (!forced && _excludedColumns.Contains(originalName))
            {
                excludedProperties.Add(originalName);
                continue;
            }

            string effectiveProperty;
            if (forced)
            {
                effectiveProperty = originalName;
            }
            else
            {
                effectiveProperty = _propertyMappings.TryGetValue(originalName, out var mappedName)
                    ? mappedName
                    : originalName;
            }

            finalUpdates[effectiveProperty] = value;
        }

        if (restrictedProperties.Any())
        {
            string allowedList = allowedSet != null ? string.Join(", ", allowedSet) : "none";
            throw new InvalidOperationException(
                $"The update is restricted and cannot update the following properties: {string.Join(", ", restrictedProperties)}. " +
                $"Allowed properties are: {allowedList}.");
        }

        // With SilentlyIgnoreExcluded the excluded values were already skipped above and the
        // update continues without them.
        if (excludedProperties.Any() && !_silentlyIgnoreExcluded)
        {
            string pluralization = excludedProperties.Count == 1 ? "property" : "properties";
            throw new InvalidOperationException(
                $"Cannot update excluded {pluralization}: {string.Join(", ", excludedProperties)}");
        }

        int rowsAffected = 0;
        // When every value was filtered out, no database call is made and the callbacks receive 0.
        if (finalUpdates.Any())
        {
            var updateExpression = CreateMultiUpdateExpression(finalUpdates);
            rowsAffected = await _query.ExecuteUpdateAsync(updateExpression);
        }

        foreach (var action in _afterPatchActions)
        {
            await action(rowsAffected);
        }

        return rowsAffected;
    }
}

/// <summary>
/// Keeps at most 200 entries and, once over, removes keys in the order they were first added.
/// Lookups do not change that order.
/// </summary>
internal class SizeLimitedCache<TKey, TValue> where TKey : notnull
{
    private const int MaxSize = 200;
    private readonly ConcurrentDictionary<TKey, TValue> _cache = new();
    private readonly ConcurrentQueue<TKey> _accessOrder = new();
    private readonly object _evictionLock = new();

    /// <summary>
    /// Concurrent callers may both run the factory; TryAdd keeps the first stored value, but each
    /// caller returns the value its own call produced.
    /// </summary>
    public TValue GetOrAdd(TKey key, Func<TKey, TValue> factory)
    {
        if (_cache.TryGetValue(key, out var value))
            return value;

        var newValue = factory(key);
        _cache.TryAdd(key, newValue);
        _accessOrder.Enqueue(key);

        if (_cache.Count > MaxSize)
            EvictOldestEntries();

        return newValue;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException when the key is absent, so callers depend
    /// on an earlier GetOrAdd for the key.
    /// </summary>
    public TValue Get(TKey key)
    {
        return _cache[key];
    }

    private void EvictOldestEntries()
    {
        // The lock lets only one thread evict at a time; the loop dequeues the oldest keys until
        // the count is back to 200 or the queue is empty.
        lock (_evictionLock)
        {
            while (_cache.Count > MaxSize && _accessOrder.TryDequeue(out var oldKey))
            {
                _cache.TryRemove(oldKey, out _);
            }
        }
    }
}
