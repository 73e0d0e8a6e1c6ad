using AuraCloudInterface;
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Aura.Database.Common;
using Aura.Common;
using Aura.Common.Interfaces;
using Aura.Database.Common.Interfaces;
using Aura.Database.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using System.Net;
using EntityFramework.Exceptions.Common;
using MySqlConnector;
using System.Linq.Expressions;

namespace Aura.Database.Common.Services.Base
{
	/// <summary>
	/// The shared base for create, view, update, delete and list. Reads use the read-only context,
	/// writes use the read-write context, and each step has a virtual hook.
	/// </summary>
	public abstract class BaseEntityService<TEntity, TEntitySummary, TListArgs, TCreateOrUpdateArgs, TCreateOrUpdateRequest, TCreateResponse, TListResponse, TUpdateResponse, TReadWriteDbContext, TReadOnlyDbContext>
		where TEntity : class, IEntity, new()
		where TEntitySummary : EntitySummary, new()
		where TListArgs : BaseListArgs, new()
		where TCreateOrUpdateArgs : BaseSetArgs, new()
		where TCreateOrUpdateRequest : IRequest, new()
		where TCreateResponse : CreateResponse, new()
		where TListResponse : ListResponse<TEntitySummary>, new()
		where TUpdateResponse : UpdateResponse, new()
		where TReadWriteDbContext : IReadWriteDbContext
		where TReadOnlyDbContext : IReadOnlyDbContext
	{
		private readonly TReadWriteDbContext _writeDbContext;
		private readonly TReadOnlyDbContext _readOnlyDbContext;
		protected AuthenticatedUser AuthenticatedUser { get; init; }

		protected BaseEntityService(TReadWriteDbContext writeDbContext, TReadOnlyDbContext readOnlyDbContext, AuthenticatedUser authenticatedUser)
		{
			_writeDbContext = writeDbContext;
			_readOnlyDbContext = readOnlyDbContext;
			AuthenticatedUser = authenticatedUser;
		}

		/// <summary>
		/// [Optional hook] Map the request arguments to properties of the entity item
		/// </summary>
		/// <param name="request">The request data</param>
		/// <param name="args">Arguments for the request</param>
		/// <param name="item">The item to map to</param>
		/// <returns>Task</returns>
		protected virtual Task MapRequestToEntityAsync(TCreateOrUpdateRequest request, TCreateOrUpdateArgs args, TEntity item)
		{
			// The name is copied only when both the entity and the request implement IName.
			// Otherwise the entity is left untouched.
			if (item is IName namedItem && request is IName namedRequest)
			{
				namedItem.Name = namedRequest.Name;
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// [Optional hook] Map the entity item to item summary response
		/// </summary>
		/// <param name="item">The item to map to</param>
		/// <param name="args">Arguments for the request</param>
		/// <returns>The item summary</returns>
		protected virtual TEntitySummary MapEntityToEntitySummary(TEntity item, TListArgs args)
		{
			var summary = new TEntitySummary()
			{
				Id = item.Id
			};

			if (item is IName name && summary is IName nameResponse)
			{
				nameResponse.Name = name.Name;
			}

			return summary;
		}

		/// <summary>
		/// Create a new item and add it to the database
		/// </summary>
		/// <param name="request">The request data</param>
		/// <returns>The created response</returns>
		public Task<TCreateResponse> CreateAsync(TCreateOrUpdateRequest request)
		{
			return CreateAsync(new TCreateOrUpdateArgs(), request, _writeDbContext);
		}

		/// <summary>
		/// Create a new item and add it to the database
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">The request data</param>
		/// <returns>The created response</returns>
		public Task<TCreateResponse> CreateAsync(TCreateOrUpdateArgs args, TCreateOrUpdateRequest request)
		{
			return CreateAsync(args, request, _writeDbContext);
		}

		/// <summary>
		/// [Optional hook] Handle when a unique constraint exception occurs while saving
		/// </summary>
		/// <param name="ex">The unique constraint exception</param>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">The request data</param>
		/// <returns>True if handled, false to rethrow the exception</returns>
		protected virtual Task<bool> HandleUniqueConstraintException(UniqueConstraintException ex, TCreateOrUpdateArgs args, TCreateOrUpdateRequest request)
		{
			return Task.FromResult(false);
		}

		/// <summary>
		/// [Optional hook] Handle when a general db exception occurs while saving
		/// </summary>
		/// <param name="ex">The general exception</param>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">The request data</param>
		/// <returns>True if handled, false to rethrow the exception</returns>
		protected virtual Task<bool> HandleDbUpdateException(DbUpdateException ex, TCreateOrUpdateArgs args, TCreateOrUpdateRequest request)
		{
			return Task.FromResult(false);
		}

		/// <summary>
		/// [Optional hook] Create a new item and add it to the database
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">The request data</param>
		/// <param name="dbContext">The database context</param>
		/// <returns></returns>
		protected virtual async Task<TCreateResponse> CreateAsync(TCreateOrUpdateArgs args, TCreateOrUpdateRequest request, TReadWriteDbContext dbContext)
		{
			// Create always starts with a null Id, so the Id a caller passes in args never reaches
			// the name check or the mapping hooks.
			args.Id = null;
			if (await IsCreateValidAsync(args, request, dbContext))
			{
				var item = new TEntity();
				await MapRequestToEntityAsync(request, args, item);

				if (item is IAuditableEntity auditableEntity)
				{
					auditableEntity.CreatedByLoginId = AuthenticatedUser.LoginId;
					// Creation uses UTC as updates do, so CreatedAt and UpdatedAt on one row are
					// on the same clock.
					auditableEntity.CreatedAt = DateTime.UtcNow;
				}

				await dbContext.Set<TEntity>().AddAsync(item);

				await OnBeforeDbSaveAsync(item, true, args, request, dbContext);

				try
				{
					// A UniqueConstraintException is a DbUpdateException, so it must be caught
					// first. If either handler returns true the save failure is swallowed, and
					// OnAfterDbSavedAsync still runs and the response is still built from the
					// unsaved item.
					await dbContext.SaveChangesAsync();
				}
				catch (UniqueConstraintException ex)
				{
					if (!await HandleUniqueConstraintException(ex, args, request)) throw;
				}
				catch (DbUpdateException ex)
				{
					if (!await HandleDbUpdateException(ex, args, request)) throw;
				}

				await OnAfterDbSavedAsync(item, true, args, request, dbContext);

				// Item.Id is read after SaveChangesAsync, so it holds the key the database
				// generated. If a handler swallowed the failure, it may still be the unset
				// default.
				var response = new TCreateResponse()
				{
					Id = item.Id
				};

				ConfigureCreateResponse(ref response, item);

				return response;
			}

			// This path is reached only when an override of IsCreateValidAsync returns false. The
			// base version either throws Conflict or returns true.
			return new TCreateResponse();
		}

		/// <summary>
		/// [Optional hook] Configure the create response
		/// </summary>
		/// <param name="response">The create response</param>
		/// <param name="item">The database entity item</param>
		protected virtual void ConfigureCreateResponse(ref TCreateResponse response, TEntity item)
		{
		}

		/// <summary>
		/// [Optional hook] Configure the update response
		/// </summary>
		/// <param name="response">The update response</param>
		/// <param name="item">The database entity item</param>
		protected virtual void ConfigureUpdateResponse(ref TUpdateResponse response, TEntity item)
		{
		}

		/// <summary>
		/// Can list items
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <returns>True to allow listing items</returns>
		protected virtual Task<bool> CanListItemsAsync(TListArgs args)
		{
			return Task.FromResult(true);
		}

		/// <summary>
		/// Get a paginated list of items
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="dbContext">The database context</param>
		/// <returns>The paginated list and pagination info</returns>
		protected virtual async Task<TListResponse> ListAsync(TListArgs args, TReadOnlyDbContext dbContext)
		{
			if (!await CanListItemsAsync(args))
			{
				// A refused list returns an empty response with no Pagination or Items set, rather
				// than an error.
				return new TListResponse();
			}

			// When PageSize is not given, it defaults to 15. GetListResponseAsync applies the same
			// fallback for callers that bypass this method.
			args.PageSize ??= 15;

			return await GetListResponseAsync(args, dbContext);
		}

		/// <summary>
		/// List a paginated list of items
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <returns>The paginated list and pagination info</returns>
		public Task<TListResponse> ListAsync(TListArgs args)
		{
			return ListAsync(args, _readOnlyDbContext);
		}

		/// <summary>
		/// Get an item
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <returns>The summary of the item</returns>
		public Task<TEntitySummary> ViewAsync(TListArgs args)
		{
			return ViewAsync(args, _readOnlyDbContext);
		}

		/// <summary>
		/// Get an item
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="dbContext">The database context</param>
		/// <returns>The summary of the item</returns>
		public virtual async Task<TEntitySummary> ViewAsync(TListArgs args, TReadOnlyDbContext dbContext)
		{
			// ConfigureGetQuery always reads from the read-only context held by the service, not
			// the dbContext parameter. With no args.Id, SingleOrDefaultAsync throws when the set
			// holds more than one row.
			var item = await ConfigureGetQuery(args).SingleOrDefaultAsync();
			
			// An Id that matches nothing gives HTTP 404 NotFound.
			return item is not null 
				? MapEntityToEntitySummary(item, args)
				: throw new ApiException(HttpStatusCode.NotFound, $"Unable to find a {typeof(TEntity).Name} with id {args.Id}");
		}

		/// <summary>
		/// Update an item
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">The request data</param>
		/// <returns>The update response</returns>
		public async Task<TUpdateResponse> UpdateAsync(TCreateOrUpdateArgs args, TCreateOrUpdateRequest request)
		{
			try
			{
				return await UpdateAsync(args, request, _writeDbContext);
			}
			catch (DbUpdateException ex)
			{
				// MySQL error 1062 is a duplicate key. It is rewrapped here only when the failure
				// escapes the inner UpdateAsync, which is when HandleUniqueConstraintException or
				// HandleDbUpdateException returned false or an override let it through.
				if (ex.InnerException is MySqlException mySqlEx && mySqlEx.Number == 1062)
				{
					throw new Exception("Duplicate entry.", ex);
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Update an item
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">The request data</param>
		/// <param name="dbContext">The database context</param>
		/// <returns>The update response</returns>
		protected virtual async Task<TUpdateResponse> UpdateAsync(TCreateOrUpdateArgs args, TCreateOrUpdateRequest request, TReadWriteDbContext dbContext)
		{
			ApiException.ThrowIfTrue(args.Id is null || args.Id <= 0, "args.Id is required in UpdateAsync", HttpStatusCode.BadRequest);

			// The item is loaded through the write context so it is tracked, and SaveChangesAsync
			// persists the mapped changes without an explicit Update call.
			var item = await ConfigureSetQuery(args.Id.Value).SingleOrDefaultAsync();
			// A missing item is reported as BadRequest here, unlike ViewAsync, which reports
			// NotFound for the same case.
			ApiException.ThrowIfTrue(item is null, $"Unable to find a {typeof(TEntity).Name} with id {args.Id}", HttpStatusCode.BadRequest);

			if (await IsUpdateValidAsync(request, item, args, dbContext))
			{
				// Audit stamps are set before MapRequestToEntityAsync, so a mapping override that
				// writes UpdatedAt or UpdatedByLoginId wins over these values.
				if (item is IAuditableEntity auditableEntity)
				{
					auditableEntity.UpdatedByLoginId = AuthenticatedUser.LoginId;
					auditableEntity.UpdatedAt = DateTime.UtcNow;
				}

				await MapRequestToEntityAsync(request, args, item);

				await OnBeforeDbSaveAsync(item, false, args, request, dbContext);

				try
				{
					await dbContext.SaveChangesAsync();
				}
				catch (UniqueConstraintException ex)
				{
					if (!await HandleUniqueConstraintException(ex, args, request)) throw;
				}
				catch (DbUpdateException ex)
				{
					if (!await HandleDbUpdateException(ex, args, request)) throw;
				}

				await OnAfterDbSavedAsync(item, false, args, request, dbContext);

				var response = new TUpdateResponse();

				ConfigureUpdateResponse(ref response, item);

				return response;
			}

			return new TUpdateResponse();
		}

		/// <summary>
		/// Delete an item from the database
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="dbContext">The database context</param>
		/// <returns></returns>
		protected virtual async Task DeleteAsync(TCreateOrUpdateArgs args, TReadWriteDbContext dbContext)
		{
			ApiException.ThrowIfTrue(args.Id is null || args.Id <= 0, "Invalid args passed to DeleteAsync", HttpStatusCode.BadRequest);

			var item = await ConfigureDeleteQuery(args, dbContext).SingleOrDefaultAsync();
			ApiException.ThrowIfTrue(item is null, $"Unable to find a {typeof(TEntity).Name} with id {args.Id}", HttpStatusCode.BadRequest);

			// This hook runs before IsDeleteValidAsync, so it cannot assume the delete will go
			// ahead.
			await ConfigureDeleteItemAsync(args, dbContext, item);

			// When validation returns false, nothing is removed and no error is raised. The caller
			// sees the same completed task as on success.
			if (await IsDeleteValidAsync(args, dbContext))
			{
				dbContext.Set<TEntity>().Remove(item);
				await dbContext.SaveChangesAsync();

				// OnDeletedAsync runs only after a successful save, and it is given the args, not
				// the removed entity.
				await OnDeletedAsync(args);
			}
		}

		/// <summary>
		/// [Optional hook] Configure the item that gets deleted
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="item">The item to delete</param>
		/// <param name="dbContext">The context for the repository</param>
		/// <returns></returns>
		protected virtual Task ConfigureDeleteItemAsync(TCreateOrUpdateArgs args, TReadWriteDbContext dbContext, TEntity item)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// [Optional hook] Configure the query that gets the item to delete.
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <param name="dbContext">The database context</param>
		/// <returns>IQueryable for TEntity</returns>
		protected virtual IQueryable<TEntity> ConfigureDeleteQuery(TCreateOrUpdateArgs args, TReadWriteDbContext dbContext)
		{
			// WhereIf applies the Id filter only for a positive Id. DeleteAsync has already
			// rejected null and non-positive Ids, so an override that drops this filter would make
			// SingleOrDefaultAsync throw on any set with more than one row.
			return dbContext.Set<TEntity>()
				.WhereIf(
					args.Id > 0, 
					x => x.Id == args.Id);
		}

		/// <summary>
		/// [Optional hook] Is the delete request valid
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <returns>True if the request is valid</returns>
		public virtual Task<bool> IsDeleteValidAsync(TCreateOrUpdateArgs args, TReadWriteDbContext dbContext)
		{
			return Task.FromResult(true);
		}

		/// <summary>
		/// Delete an item from the database
		/// </summary>
		/// <param name="id">Id to delete</param>
		/// <returns></returns>
		public Task DeleteAsync(int id)
		{
			return DeleteAsync(new TCreateOrUpdateArgs()
			{
				Id = id
			});
		}

		/// <summary>
		/// Delete an item from the database
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <returns></returns>
		public Task DeleteAsync(TCreateOrUpdateArgs args)
		{
			return DeleteAsync(args, _writeDbContext);
		}

		protected (HttpStatusCode, string) GetDoesNotBelongMessage<TParentEntity, TChildEntity>(int parentId, int childId)
		{
			return (HttpStatusCode.BadRequest, $"{typeof(TChildEntity).Name}.Id {childId} does not belong to {typeof(TParentEntity).Name}.Id {parentId}");
		}

		protected (HttpStatusCode, string) GetInvalidArgumentExceptionMessage<T>(string arg, object value)
		{
			// A null value prints as the word null, so the message never throws on null.
			string valueString = value is null ? "null" : value.ToString();
			return (HttpStatusCode.BadRequest, $"{typeof(T).Name}.{arg} has an invalid value of {valueString}");
		}

		protected (HttpStatusCode, string) GetNotFoundMessage<T>(int entityId)
		{
			return (HttpStatusCode.NotFound, $"{typeof(T).Name}.Id {entityId} does not exist");
		}
        
		protected virtual IQueryable<TEntity> ConfigureIsCreateValidQuery(TCreateOrUpdateArgs args, IQueryable<TEntity> query)
		{
			return query;
		}

        /// <summary>
        /// Is the create request valid
        /// </summary>
        /// <param name="args">Arguments for the request</param>
        /// <param name="request">The request data</param>
        /// <param name="dbContext">The database context</param>
        /// <returns></returns>
        protected virtual async Task<bool> IsCreateValidAsync(TCreateOrUpdateArgs args, TCreateOrUpdateRequest request, TReadWriteDbContext dbContext)
		{
			// The duplicate name check runs only when both the entity and the request implement
			// IName. A null name is still compared, so an existing row with a null name would be
			// treated as a conflict.
			if (typeof(IName).IsAssignableFrom(typeof(TEntity)))
			{
				var nameRequest = request as IName;
				if (nameRequest is not null)
				{
					// SingleOrDefaultAsync throws if more than one row already shares the name, so
					// existing duplicates surface as a query error rather than a Conflict.
					var validationResult = await ConfigureIsCreateValidQuery(args, dbContext.Set<TEntity>()
						.Where(x => ((IName)x).Name == nameRequest.Name))
						.SingleOrDefaultAsync();
					// A name clash throws HTTP 409 Conflict instead of returning false, so callers
					// never see the false branch from this base check.
					if (validationResult is not null)
					{
						throw new ApiException(HttpStatusCode.Conflict, $"A {typeof(TEntity).Name} with the name '{nameRequest.Name}' already exists.");
					}
				}
			}

			return true;
		}

		protected virtual IQueryable<TEntity> ConfigureIsUpdateValidQuery(TCreateOrUpdateArgs args, IQueryable<TEntity> query)
		{
			return query;
		}

		/// <summary>
		/// [Optional hook] Is the update request valid
		/// </summary>
		/// <param name="request">The request data</param>
		/// <param name="args">Arguments for the request</param>
		/// <returns>True if the request is valid</returns>
		public virtual async Task<bool> IsUpdateValidAsync(TCreateOrUpdateRequest request, TEntity item, TCreateOrUpdateArgs args, TReadWriteDbContext dbContext)
		{
			var nameRequest = request as IName;
			if (nameRequest is not null && item is IName)
			{
				// The row being updated is excluded by Id, so saving an item under its own current
				// name is not a conflict.
				var validationResult = await ConfigureIsUpdateValidQuery(args, dbContext.Set<TEntity>()
					.Where(x => x.Id != args.Id && ((IName)x).Name == nameRequest.Name))
					.SingleOrDefaultAsync();
				if (validationResult is not null)
				{
					throw new ApiException(HttpStatusCode.Conflict, $"A {typeof(TEntity).Name} with the name '{nameRequest.Name}' already exists.");
				}
			}

			return true;
		}

		/// <summary>
		/// [Optional hook] Provide the default order by lambda expression
		/// </summary>
		/// <returns></returns>
		protected virtual Expression<Func<TEntity, object>> GetDefaultOrderBy()
		{
			if (typeof(IName).IsAssignableFrom(typeof(TEntity)))
			{
				// The lambda returns object, so the ordering is by the boxed Name. Entities
				// without IName are ordered by Id.
				return x => ((IName)x).Name;
			}

			return x => x.Id;
		}
		
		/// <summary>
		/// [Optional hook] Provide a dictionary containing the sort key to the orderby lambda expression
		/// </summary>
		/// <returns></returns>
		protected virtual Dictionary<string, Expression<Func<TEntity, object>>> GetOrderByDictionary()
		{
			// Only "Id" is a sort key by default. Derived services add the other keys they want to
			// allow.
			return new Dictionary<string, Expression<Func<TEntity, object>>>()
			{
				{ nameof(IId.Id), x => x.Id }
			};
		}
		
		/// <summary>
		/// [Optional hook] Provide the base query used in ViewAsync and ListAsync methods
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		protected virtual IQueryable<TEntity> ConfigureGetQuery(TListArgs args)
		{
			// When Id has no value, the query is unfiltered. ListAsync relies on this to return
			// every row.
			return _readOnlyDbContext.Set<TEntity>()
				.WhereIf(args.Id.HasValue, x => x.Id == args.Id);
		}

		/// <summary>
		/// [Optional hook] Provide the base query used in the update method
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		protected virtual IQueryable<TEntity> ConfigureSetQuery(int id)
		{
			return _writeDbContext.Set<TEntity>().Where(x => x.Id == id);
		}

		protected virtual async Task<TListResponse> GetListResponseAsync(TListArgs args, TReadOnlyDbContext dbContext)
		{
			var query = ConfigureGetQuery(args);

			// A Sort key that is not in GetOrderByDictionary is passed to AddOrderBy together with
			// the default order, so an unknown key is handled there, not here.
			query = string.IsNullOrWhiteSpace(args.Sort) 
				? query.OrderBy(GetDefaultOrderBy())
				: query.AddOrderBy(args.Sort, GetOrderByDictionary(), GetDefaultOrderBy());

			// Page defaults to 1. For example, Page 3 with PageSize 15 asks PaginateAsync for the
			// page holding rows 31 to 45.
			var results = await query.PaginateAsync(args.Page ?? 1, args.PageSize ?? 15);

			var list = new List<TEntitySummary>();
			foreach (var item in results.Page.ToList())
			{
				list.Add(MapEntityToEntitySummary(item, args));
			}

			return new TListResponse()
			{
				Pagination = results.Pagination,
				Items = list
			};
		}

		/// <summary>
		/// [Optional hook] Raised when an object is deleted
		/// </summary>
		/// <param name="args">Arguments for the request</param>
		/// <returns></returns>
		protected virtual Task OnDeletedAsync(TCreateOrUpdateArgs args)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// [Optional hook] Raised before the main database save occurs
		/// </summary>
		/// <param name="entity">The entity</param>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">Request data</param>
		/// <param name="dbContext">The database context</param>
		/// <returns></returns>
		protected virtual Task OnBeforeDbSaveAsync(TEntity entity, bool isNewEntity, TCreateOrUpdateArgs args, TCreateOrUpdateRequest request, TReadWriteDbContext dbContext)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// [Optional hook] Raised after the main database save occurs
		/// </summary>
		/// <param name="entity">The entity</param>
		/// <param name="args">Arguments for the request</param>
		/// <param name="request">Request data</param>
		/// <param name="dbContext">The database context</param>
		/// <returns></returns>
		protected virtual Task OnAfterDbSavedAsync(TEntity entity, bool isNewEntity, TCreateOrUpdateArgs args, TCreateOrUpdateRequest request, TReadWriteDbContext dbContext)
		{
			return Task.CompletedTask;
		}
	}
}
