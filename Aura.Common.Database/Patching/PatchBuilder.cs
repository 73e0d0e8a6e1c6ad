using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using Aura.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace Aura.Common.Database.Patching;

/// <summary>
/// Represents information about a property used for validation purposes.
/// </summary>
public readonly struct PropertyValidationInfo(
    string name,
    Type type,
    bool isNullable,
    ValidationAttribute[] validationAttributes
)
{
    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    public string Name { get; } = name;

    /// <summary>
    /// Gets the type of the property.
    /// </summary>
    public Type Type { get; } = type;

    /// <summary>
    /// Gets a value indicating whether the property type is nullable.
    /// </summary>
    public bool IsNullable { get; } = isNullable;

    /// <summary>
    /// Gets the array of validation attributes associated with the property.
    /// </summary>
    public ValidationAttribute[] ValidationAttributes { get; } = validationAttributes;
}

/// <summary>
/// Represents a size-limited cache with a maximum capacity.
/// </summary>
/// <typeparam name="TKey">The type of keys in the cache.</typeparam>
/// <typeparam name="TValue">The type of values in the cache.</typeparam>
internal class SizeLimitedCache<TKey, TValue>
    where TKey : notnull
{
    private const int MaxSize = 200;
    private readonly System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue> _cache = new();
    private readonly System.Collections.Concurrent.ConcurrentQueue<TKey> _accessOrder = new();
    private readonly object _evictionLock = new();

    /// <summary>
    /// Gets a value from the cache or creates it using the factory function if it doesn't exist.
    /// </summary>
    public TValue GetOrAdd(TKey key, Func<TKey, TValue> factory)
    {
        // A hit returns without touching the queue, so eviction order is insertion order, not
        // recency of use.
        if (_cache.TryGetValue(key, out var value))
        {
            return value;
        }

        // Create new value
        var newValue = factory(key);

        // Add to cache
        _cache.TryAdd(key, newValue);
        // Two racing callers can both run the factory and both enqueue the key; TryAdd keeps the
        // first value and the duplicate key stays queued.
        _accessOrder.Enqueue(key);

        // Evict oldest entries if over limit
        if (_cache.Count > MaxSize)
        {
            EvictOldestEntries();
        }

        return newValue;
    }

    /// <summary>
    /// Gets a value from the cache, throwing KeyNotFoundException if not found.
    /// </summary>
    public TValue Get(TKey key)
    {
        return _cache[key];
    }

    /// <summary>
    /// The lock serialises eviction only; adds from other threads can still run during it, so the
    /// count may briefly exceed 200.
    /// </summary>
    private void EvictOldestEntries()
    {
        lock (_evictionLock)
        {
            // Dequeued keys may already be gone or be a duplicate of a kept key, so the loop runs
            // until the count drops to 200 or the queue empties.
            while (_cache.Count > MaxSize && _accessOrder.TryDequeue(out var oldKey))
            {
                _cache.TryRemove(oldKey, out _);
            }
        }
    }
}

public class PatchBuilder<TEntity, TRequestModel>
    where TEntity : class
{
    /// <summary>
    /// Shared by every builder with the same closed generic type; with one key per request model
    /// type the 200-entry limit is rarely reached.
    /// </summary>
    private static readonly SizeLimitedCache<Type, Dictionary<string, PropertyValidationInfo>> _requestModelCache = new();

    private static readonly SizeLimitedCache<
        Type,
        (Dictionary<string, PropertyInfo> properties, MethodInfo setPropertyMethod)
    > _entityCache = new();

    private readonly IQueryable<TEntity> _query;
    private readonly HashSet<string> _excludedColumns = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, string> _propertyMappings = new(StringComparer.OrdinalIgnoreCase);

    private readonly List<Func<int, Task>> _afterPatchActions = [];
    private readonly HashSet<string> _forcedEntityProperties = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, object> _validatedProperties;
    private bool _silentlyIgnoreExcluded = false;
    private (bool condition, HashSet<string> allowedProperties)? _excludeAllExceptIf = null;

    internal PatchBuilder(IQueryable<TEntity> query, Dictionary<string, object> propertiesToUpdate)
    {
        _query = query;

        // The result is discarded; the constructor only warms the cache, and later steps read it
        // back with Get, which throws if the entry was evicted meanwhile.
        _requestModelCache.GetOrAdd(
            typeof(TRequestModel),
            type =>
                type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Select(p => new PropertyValidationInfo(
                        p.Name,
                        p.PropertyType,
                        !p.PropertyType.IsValueType
                        || p.PropertyType.IsGenericType
                        && p.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>),
                        p.GetCustomAttributes<ValidationAttribute>().ToArray()
                    ))
                    .ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase)
        );

        _entityCache.GetOrAdd(
            typeof(TEntity),
            type =>
            {
                var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase);

                // SetPropertyCalls has overloads of SetProperty; the one taking a lambda as its
                // second argument is picked so that MakeGenericMethod can later close it over each
                // property type.
                var setPropertyMethod = typeof(SetPropertyCalls<TEntity>)
                    .GetMethods()
                    .Single(m =>
                        m.Name == "SetProperty"
                        && m.GetParameters().Length == 2
                        && m.GetParameters()[1].ParameterType.IsGenericType
                    );

                return (properties, setPropertyMethod);
            }
        );

        // Validation runs eagerly, so a bad request throws from the constructor before any
        // Exclude, Map or ForceSet call is applied.
        _validatedProperties = ValidateAndPrepareProperties(propertiesToUpdate);
    }

    private Dictionary<string, object> ValidateAndPrepareProperties(Dictionary<string, object> propertiesToUpdate)
    {
        var validationInfo = _requestModelCache.Get(typeof(TRequestModel));

        var validationErrors = new List<string>();
        var validatedProperties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        var hasUnknownProperties = false;

        // Id is dropped before lookup, so sending it is neither an unknown-property error nor an
        // update of the key.
        var propertiesToProcess = propertiesToUpdate.Where(kvp =>
            !string.Equals(kvp.Key, "Id", StringComparison.OrdinalIgnoreCase)
        );

        // Process each property to update
        foreach (var kvp in propertiesToProcess)
        {
            var propertyName = kvp.Key;
            object value = kvp.Value;
            var validationFailed = false;

            // Get property using pre-cached information
            if (!validationInfo.TryGetValue(propertyName, out var propInfo))
            {
                validationErrors.Add($"'{propertyName}' is not a valid property");
                hasUnknownProperties = true;
                continue;
            }

            // Handle DateTime conversion specifically
            if (propInfo.Type == typeof(DateTime) || propInfo.Type == typeof(DateTime?))
            {
                // Only strings are parsed; a value already of another type falls through to
                // Convert.ChangeType below.
                if (value is string strValue)
                {
                    if (StringExtensions.TryParseDateTime(strValue, out DateTime dateTime))
                    {
                        value = dateTime;
                    }
                    else
                    {
                        validationErrors.Add($"Property '{propertyName}' has an invalid DateTime format: '{value}'");
                        continue;
                    }
                }
            }
            // Handle GUID conversion explicitly if needed
            if (propInfo.Type == typeof(Guid) || propInfo.Type == typeof(Guid?))
            {
                if (value is string guidString)
                {
                    if (Guid.TryParse(guidString, out Guid guidValue))
                        value = guidValue;
                    else
                    {
                        validationErrors.Add($"Property '{propertyName}' has an invalid Guid format: '{value}'");
                        continue;
                    }
                }
            }

            // Check for null values
            if (value == null)
            {
                if (!propInfo.IsNullable)
                {
                    validationErrors.Add($"Property '{propertyName}' cannot be null");
                }
                else
                {
                    validatedProperties[propertyName] = null!; // Nullable property, set to null
                }
                continue;
            }

            // Convert value to proper type

            var propertyType = propInfo.Type.GetUnderlyingType();

            try
            {
                // For example, a JSON number 5 arriving as a long becomes an int when the model
                // property is int; 3000000000 into int raises OverflowException and is reported.
                value = Convert.ChangeType(value, propertyType);
            }
            catch (Exception ex) when (ex is InvalidCastException or OverflowException or FormatException)
            {
                validationErrors.Add($"Property '{propertyName}' cannot convert value '{value}' to type '{propertyType.Name}'");
                continue; // Skip this property entirely if validation fails
            }

            // Apply validation attributes
            foreach (var attr in propInfo.ValidationAttributes)
            {
                // CompareAttribute reads another member of the object under validation, and the
                // context below has no request instance to read.
                if (attr is CompareAttribute) // skip compare attribute as it wont make sense
                    continue;

                // Attributes that inspect ObjectInstance see a plain object here, so only
                // value-based checks give meaningful results.
                var context = new ValidationContext(new object()) { MemberName = propertyName, DisplayName = propertyName }; //Dummy Instance
                var validationResult = attr.GetValidationResult(value, context);

                // Every attribute is still evaluated after a failure, so all messages for one
                // field are collected.
                if (validationResult != ValidationResult.Success)
                {
                    var errorMessage = validationResult?.ErrorMessage ?? "Validation failed";
                    validationErrors.Add($"Property '{propertyName}': {errorMessage}");
                    validationFailed = true;
                }
            }

            // Only add to validated properties if all validations passed
            if (!validationFailed)
            {
                validatedProperties[propertyName] = value;
            }
        }

        if (validationErrors.Any())
        {
            var errorMessage = string.Join("; ", validationErrors);

            // The valid-name list is appended only when an unknown name was sent, to keep type and
            // rule errors short.
            if (hasUnknownProperties)
            {
                var validProperties = string.Join("', '", validationInfo.Keys.OrderBy(x => x));
                throw new ArgumentException(
                    $"PATCH request failed validation: {errorMessage}. Valid properties are: '{validProperties}'."
                );
            }
            else
            {
                throw new ArgumentException($"PATCH request failed validation: {errorMessage}.");
            }
        }

        return validatedProperties;
    }

    public PatchBuilder<TEntity, TRequestModel> Exclude(params string[] columnNames)
    {
        foreach (var columnName in columnNames)
        {
            _excludedColumns.Add(columnName);
        }
        return this;
    }

    /// <summary>
    /// Excludes columns from the patch operation based on property expressions.
    /// </summary>
    /// <param name="propertyExpressions">An array of expressions representing the properties to exclude.</param>
    /// <returns>The current PatchBuilder instance for method chaining.</returns>
    public PatchBuilder<TEntity, TRequestModel> Exclude(
        params Expression<Func<TRequestModel, object>>[] propertyExpressions
    )
    {
        foreach (var propertyExpression in propertyExpressions)
        {
            // Names go in as the request-model property name; ExecuteAsync compares them before
            // any mapping is applied.
            var propertyName = GetPropertyName(propertyExpression);

            _excludedColumns.Add(propertyName);
        }
        return this;
    }

    /// <summary>
    /// Configures the PatchBuilder to silently ignore excluded columns when attempting to update them,
    /// without allowing them to be updated.
    /// <para>
    /// When using PatchBuilder:
    /// </para>
    /// <para>With default configuration:
    /// - If a request comes in with an unknown property, an exception is thrown for "sanning behavior"
    /// - Attempting to update an excluded column throws an exception and the update is not executed.
    /// </para>
    /// <para>- With silently ignore configuration:
    /// - If a request comes in with an unknown property, an exception is thrown for "sanning behavior"
    /// - Excluded columns are not allowed to be updated, and the update is silently ignored (the update is still executed)
    /// - Allows client to send additional properties that should not be updated without throwing an error</para>
    /// </summary>
    /// <remarks>
    /// If this method is called, it will change the default behavior from throwing an exception when
    /// attempting to patch an excluded property to silently ignoring that property.
    /// </remarks>
    /// <returns>The current <see cref="PatchBuilder{TEntity, TRequestModel}"/> instance with silent ignoring enabled.</returns>
    public PatchBuilder<TEntity, TRequestModel> SilentlyIgnoreExcluded()
    {
        _silentlyIgnoreExcluded = true;
        return this;
    }

    /// <summary>
    /// Configures a patch to exclude all properties except those specified, if a condition is met.
    /// </summary>
    /// <param name="condition">When true, only the specified properties will be updated</param>
    /// <param name="propertyExpressions">Properties to explicitly allow updating</param>
    /// <returns>The PatchBuilder instance for chaining</returns>
    public PatchBuilder<TEntity, TRequestModel> ExcludeAllExceptIf(
        bool condition,
        params Expression<Func<TRequestModel, object>>[] propertyExpressions
    )
    {
        if (condition)
        {
            // Calling this again with a true condition replaces the earlier allowed set rather
            // than merging with it.
            var allowedProperties = propertyExpressions.Select(GetPropertyName).ToHashSet(StringComparer.OrdinalIgnoreCase);
            _excludeAllExceptIf = (condition, allowedProperties);
        }

        return this;
    }

    /// <summary>
    /// Maps a property from the request model to a different property in the entity model,
    /// enabling patch operations where property names don't match between request and entity.
    /// </summary>
    /// <typeparam name="TProperty">The type of the properties being mapped</typeparam>
    /// <param name="requestProperty">Expression pointing to the property in the request model</param>
    /// <param name="entityProperty">Expression pointing to the property in the entity model</param>
    /// <returns>The PatchBuilder instance for chaining</returns>
    /// <exception cref="ArgumentException">
    /// Thrown when property mapping is invalid due to non-existent properties or type incompatibility
    /// </exception>
    /// <remarks>
    /// This method serves two important purposes:
    /// <list type="number">
    ///     <item>
    ///         Validation purposes - Makes it safer so the PatchBuilder will by default only allow updating properties
    ///         that have the exact same name and type on both the request model (ie EmailViewModel) and the entity model (Email).
    ///     </item>
    ///     <item>
    ///         Property mapping - Allows you to map between request model and entity model properties that don't have the same name,
    ///         so you can still patch them when handing the update response. 
    ///     </item>
    /// </list>
    /// </remarks>
    public PatchBuilder<TEntity, TRequestModel> Map<TProperty>(
        Expression<Func<TRequestModel, TProperty>> requestProperty,
        Expression<Func<TEntity, TProperty>> entityProperty
    )
    {
        var sourceProperty = GetPropertyName(requestProperty);
        var targetProperty = GetPropertyName(entityProperty);

        ValidatePropertyMapping(sourceProperty, targetProperty);

        // Keyed case-insensitively, so a second Map for the same source property overwrites the
        // first target.
        _propertyMappings[sourceProperty] = targetProperty;
        return this;
    }

    /// <summary>
    /// Validates a property's value only if it was included in the original request,
    /// applying the specified condition when present.
    /// </summary>
    /// <typeparam name="TProperty">The type of the property to validate</typeparam>
    /// <param name="propertyExpression">Expression pointing to the property that contains the property name</param>
    /// <param name="condition">The validation condition to apply if the property is present in the request</param>
    /// <param name="errorMessage">Optional error message to show if validation fails</param>
    /// <returns>The PatchBuilder instance for chaining</returns>
    /// <exception cref="ArgumentException">
    /// Thrown when the validation fails
    /// </exception>
    public PatchBuilder<TEntity, TRequestModel> ValidateIfPresent<TProperty>(
        Expression<Func<TRequestModel, TProperty>> propertyExpression,
        Func<TProperty, bool> condition,
        string? errorMessage = null
    )
    {
        var propertyName = GetPropertyName(propertyExpression);

        // Only properties that passed validation are checked; absent ones, and ones rejected
        // earlier, skip the condition.
        if (_validatedProperties.TryGetValue(propertyName, out object? value))
        {
            TProperty convertedValue;
            try
            {
                if (value == null)
                {
                    // A null becomes default(TProperty), so for a non-nullable TProperty the
                    // condition sees 0 or false, not null.
                    convertedValue = default!;
                }
                else
                {
                    var targetType = typeof(TProperty);
                    var underlyingType = Nullable.GetUnderlyingType(targetType) ?? targetType;

                    // Simple safe conversion with enhanced type support
                    convertedValue = (TProperty)Convert.ChangeType(value, underlyingType);
                }
            }
            catch (Exception)
            {
                // A value that cannot be converted to TProperty skips the condition and does not
                // fail the request.
                return this;
            }

            if (!condition(convertedValue))
            {
                throw new ArgumentException(errorMessage ?? $"Validation failed for property '{propertyName}'");
            }
        }

        return this;
    }

    /// <summary>
    /// Forces a property to be set on the entity regardless of whether it was included in the original request.
    /// This is useful for audit properties or computed values that don't come from the request model.
    /// </summary>
    /// <typeparam name="TProperty">The type of the property to force set</typeparam>
    /// <param name="propertyExpression">Expression pointing to the property on the entity that should be set</param>
    /// <param name="value">The value to set for the property</param>
    /// <returns>The PatchBuilder instance for chaining</returns>
    /// <remarks>
    /// <para>This method bypasses all validation, exclusion, and mapping logic and directly adds the property
    /// to the update expression. This differs from <see cref="ExecuteAsync"/> behavior in that:</para>
    /// <list type="bullet">
    /// <item><description>The property name should be an existing property directly on the <typeparamref name="TEntity"/> type (target)!</description></item>
    /// <item><description>No exclusion check is performed, so the property will be set even if it's in the excluded list</description></item>
    /// <item><description>No property mapping is applied - the expression directly specifies the entity property name</description></item>
    /// </list>
    /// <para>Use this method for properties like ModifiedDate, ModifiedBy, LastAccessTime, etc. that should
    /// be automatically set during patch operations but aren't part of the request model.</para>
    /// </remarks>
    /// <example>
    /// <code>
    /// patchBuilder
    ///     .ForceSet(email => email.ModifiedDate, DateTime.UtcNow)
    ///     .ForceSet(email => email.ModifiedBy, currentUser.Id)
    ///     .ExecuteAsync();
    /// </code>
    /// </example>
    public PatchBuilder<TEntity, TRequestModel> ForceSet<TProperty>(
        Expression<Func<TEntity, TProperty>> propertyExpression,
        TProperty value
    )
    {
        var propertyName = GetPropertyName(propertyExpression);

        // Shares the dictionary with request values, so a forced name equal to a request field
        // overwrites that request value.
        _validatedProperties[propertyName] = value!;
        _forcedEntityProperties.Add(propertyName);

        return this;
    }

    /// <summary>
    /// Registers an action to be executed after the patch has been successfully executed.
    /// </summary>
    /// <param name="action">The action to execute. It receives the number of affected rows.</param>
    /// <returns>The PatchBuilder instance for chaining</returns>
    public PatchBuilder<TEntity, TRequestModel> OnPatched(Func<int, Task> action)
    {
        _afterPatchActions.Add(action);
        return this;
    }

    private static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> expression)
    {
        // Value-type properties selected as object arrive wrapped in a Convert node, which is
        // unwrapped here.
        var memberExpression = expression.Body as MemberExpression;
        if (memberExpression == null)
        {
            if (expression.Body is UnaryExpression unaryExpression)
            {
                memberExpression = unaryExpression.Operand as MemberExpression;
            }
        }

        if (memberExpression == null)
        {
            throw new ArgumentException("Expression must be a property access", nameof(expression));
        }

        // Check if the expression is accessing a nested property
       if (memberExpression.Expression is MemberExpression)
        {
            throw new NotSupportedException("Navigation properties are not supported in PATCH operations. Use a separate update operation for related entities.");
        }

        return memberExpression.Member.Name;
    }

    private void ValidatePropertyMapping(string sourcePropertyName, string targetPropertyName)
    {
        var requestModelProperties = _requestModelCache.Get(typeof(TRequestModel));
        var entityProperties = _entityCache.Get(typeof(TEntity)).properties;

        if (!requestModelProperties.ContainsKey(sourcePropertyName))
        {
            throw new ArgumentException(
                $"Source property '{sourcePropertyName}' does not exist on type '{typeof(TRequestModel).Name}'"
            );
        }

        if (!entityProperties.ContainsKey(targetPropertyName))
        {
            throw new ArgumentException(
                $"Target property '{targetPropertyName}' does not exist on type '{typeof(TEntity).Name}'"
            );
        }

        var sourceProperty = requestModelProperties[sourcePropertyName];
        var targetProperty = entityProperties[targetPropertyName];

        if (!AreTypesCompatible(sourceProperty.Type, targetProperty.PropertyType))
        {
            throw new ArgumentException(
                $"Property mapping from '{sourcePropertyName}' ({sourceProperty.Type.Name}) "
                    + $"to '{targetPropertyName}' ({targetProperty.PropertyType.Name}) is not type compatible"
            );
        }
    }

    /// <summary>
    /// Equal underlying types count as compatible, so int maps to int? and back; a null sent to a
    /// non-nullable target then fails when the update is built.
    /// </summary>
    private static bool AreTypesCompatible(Type sourceType, Type targetType)
    {
        if (sourceType == targetType)
            return true;

        var sourceUnderlyingType = sourceType.GetUnderlyingType();
        var targetUnderlyingType = targetType.GetUnderlyingType();

        return sourceUnderlyingType == targetUnderlyingType;
    }

    private Expression<Func<SetPropertyCalls<TEntity>, SetPropertyCalls<TEntity>>> CreateMultiUpdateExpression(
        Dictionary<string, object> propertiesToUpdate
    )
    {
        var parameter = Expression.Parameter(typeof(SetPropertyCalls<TEntity>), "s");
        Expression currentExpression = parameter;

        var (entityProperties, setPropertyMethod) = _entityCache.Get(typeof(TEntity));

        foreach (var kvp in propertiesToUpdate)
        {
            var key = kvp.Key;
            object? value = kvp.Value;

            // Check if the property exists on the type, otherwise throw ArgumentException
            if (!entityProperties.TryGetValue(key, out var prop) || !prop.CanWrite)
            {
                throw new ArgumentException(
                    $"'{key}' is not a valid, writable property on type '{typeof(TEntity).Name}'."
                );
            }

            // A fresh parameter per property keeps each SetProperty lambda self-contained.
            var entityParameter = Expression.Parameter(typeof(TEntity), "g");
            var propertyLambda = Expression.Lambda(Expression.Property(entityParameter, prop.Name), entityParameter);

            // Non-nullable reference types pass here and are written as a typed null constant.
            if (value == null && Nullable.GetUnderlyingType(prop.PropertyType) is null && prop.PropertyType.IsValueType)
            {
                throw new InvalidOperationException(
                    $"Cannot assign null to non-nullable property '{key}' of type '{prop.PropertyType.Name}'."
                );
            }

            // Create the value expression:
            Expression valueExpression;
            var propType = prop.PropertyType;

            if (value == null)
            {
                // For null assignments, create a typed constant null
                valueExpression = Expression.Constant(null, propType);
            }
            else
            {
                var underlyingType = Nullable.GetUnderlyingType(propType);
                if (underlyingType != null)
                {
                    // The constant is typed as the underlying type and then converted, because the
                    // stored value is the unboxed T rather than a Nullable<T>.
                    valueExpression = Expression.Convert(Expression.Constant(value, underlyingType), propType);
                }
                else
                {
                    // Throws if the converted value is not assignable to the entity type, such as
                    // an int source mapped onto a long target.
                    valueExpression = Expression.Constant(value, propType);
                }
            }

            var valueLambda = Expression.Lambda(valueExpression, entityParameter);
            var genericMethod = setPropertyMethod.MakeGenericMethod(prop.PropertyType);

            // Calls are chained onto the previous result, for example
            // s.SetProperty(a).SetProperty(b), giving one UPDATE statement for all columns.
            currentExpression = Expression.Call(currentExpression, genericMethod, propertyLambda, valueLambda);
        }

        return Expression.Lambda<Func<SetPropertyCalls<TEntity>, SetPropertyCalls<TEntity>>>(
            currentExpression,
            parameter
        );
    }

    /// <summary>
    /// Asynchronously executes the patch operation and returns the number of affected rows.
    /// </summary>
    /// <returns>The number of rows affected by the update operation.</returns>
    /// <exception cref="InvalidOperationException">Thrown when there are excluded properties and silent ignore is not enabled.</exception>
    public async Task<int> ExecuteAsync()
    {
        var validatedProperties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        var excludedProperties = new List<string>();
        var notAllowedProperties = new List<string>();
        HashSet<string>? allowedProperties = null;

        // A false condition never stores a tuple, so in that case no restriction applies.
        if (_excludeAllExceptIf?.condition == true)
            allowedProperties = _excludeAllExceptIf?.allowedProperties;

        // Filter out excluded columns and apply property mapping for non-forced properties
        foreach (var kvp in _validatedProperties)
        {
            var sourcePropertyName = kvp.Key;
            var value = kvp.Value;

            bool isForcedEntityProperty = _forcedEntityProperties.Contains(sourcePropertyName);

            // Forced properties bypass both the allowed list and the exclusion list.
            bool propertyIsNotAllowed = !isForcedEntityProperty && allowedProperties != null && !allowedProperties.Contains(sourcePropertyName);
            bool propertyIsExcluded = !isForcedEntityProperty && _excludedColumns.Contains(sourcePropertyName);

            // The allowed-list check comes before exclusion, so a property in both is reported as
            // not allowed even with SilentlyIgnoreExcluded.
            if (propertyIsNotAllowed)
            {
                notAllowedProperties.Add(sourcePropertyName);
                continue;
            }

            if (propertyIsExcluded)
            {
                excludedProperties.Add(sourcePropertyName);
                continue;
            }

            // Determine target property name: use source name if forced, otherwise apply mapping
            string targetPropertyName;
            if (isForcedEntityProperty)
            {
                targetPropertyName = sourcePropertyName; // Forced properties target entity directly
            }
            else if (_propertyMappings.TryGetValue(sourcePropertyName, out var mappedProperty))
            {
                targetPropertyName = mappedProperty;
            }
            else
            {
                targetPropertyName = sourcePropertyName; // Same name mapping
            }

            // Two sources mapped onto the same target leave whichever was enumerated last.
            validatedProperties[targetPropertyName] = value;
        }

        // Handle all restricted properties if any exist
        if (notAllowedProperties.Any())
        {
            var allowedPropsList = allowedProperties is not null ? string.Join(", ", allowedProperties) : "none";
            throw new InvalidOperationException(
                $"The update is restricted and cannot update the following properties: "
                    + $"{string.Join(", ", notAllowedProperties)}. "
                    + $"Allowed properties are: {allowedPropsList}."
            );
        }

        // Handle excluded columns
        if (excludedProperties.Any() && !_silentlyIgnoreExcluded)
        {
            var propertyWord = excludedProperties.Count == 1 ? "property" : "properties";

            throw new InvalidOperationException(
                $"Cannot update excluded {propertyWord}: {string.Join(", ", excludedProperties)}"
            );
        }

        var rowsAffected = 0;

        // With nothing left to write no query is sent, but the after-patch actions still run with
        // zero rows affected.
        if (validatedProperties.Any())
        {
            Expression<Func<SetPropertyCalls<TEntity>, SetPropertyCalls<TEntity>>> multiUpdateExpression =
                CreateMultiUpdateExpression(validatedProperties);

            rowsAffected = await _query.ExecuteUpdateAsync(multiUpdateExpression);
        }

        foreach (var action in _afterPatchActions)
        {
            // Actions run in registration order, one at a time; an exception stops the rest while
            // the update stays applied.
            await action(rowsAffected);
        }

        return rowsAffected;
    }
}
