using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stock.Processed
{
	/// <summary>
	/// Represents request parameters for listing processed stock entries.
	/// </summary>
	public record ListProcessedStockArgs : ListArgs
	{
		/// <summary>
		/// Gets or sets the start of the stock snapshot timestamp range, expressed as a Unix timestamp in seconds. Only include stock entries constructed at or after the specified time, in Unix seconds. Combine with ToTimestamp to request a bounded range; omit to return entries from the earliest recorded state (subject to your pagination parameters). Example: 1731081600 represents November 8th, 2024.
		/// </summary>
		public long? FromTimestamp { get; set; }

		/// <summary>
		/// Gets or sets the end of the stock snapshot timestamp range, expressed as a Unix timestamp in seconds. Only include stock entries constructed at or before the specified time, in Unix seconds. Pair with FromTimestamp for a fixed time envelope; omit to include everything up to now subject to other filters. Example: 1762617600 represents November 8th, 2025.
		/// </summary>
		public long? ToTimestamp { get; set; }

		/// <summary>
		/// Gets or sets the stock list identifier to filter processed stock entries by specific stock list. When provided, only processed stock entries within the specified stock list will be returned. Used for filtering stock entries by specific inventory locations or stock groupings. Example: 123 represents a specific stock list identifier.
		/// </summary>
		public int? StockListId { get; set; }

		/// <summary>
		/// Gets or sets the stock category identifier to filter processed stock entries by category. Used for filtering stock entries by product categories.
		/// </summary>
		public int? StockCategoryId { get; set; }

		/// <summary>
		/// Gets or sets the item identifier to filter processed stock entries by specific item. Used for filtering stock entries by individual inventory items. Example: 789 represents a specific item identifier.
		/// </summary>
		public int? ItemId { get; set; }

		/// <summary>
		/// Gets or sets the collection of item identifiers to filter processed stock entries by. Used for filtering stock entries by multiple specific inventory items. Example: [789, 790, 791] represents multiple item identifiers.
		/// </summary>
		public int[]? ItemIds { get; set; }

		/// <summary>
		/// Gets or sets the processed stock status to filter processed stock entries by specific status. Used for filtering stock entries by their processing state (Draft, or Locked).
		/// </summary>
		public ProcessedStockStatus? Status { get; set; }

		/// <summary>
		/// Gets or sets the source type to filter processed stock entries by specific source context (Stocktake or ManualAdjustment). Used for filtering stock entries by their originating process.
		/// </summary>
		public ProcessedStockSource? Source { get; set; }

		/// <summary>
		/// Gets or sets the classification of items requested. This can be consumables, bar stock, or manufactured items. Used to filter inventory records based on the category of goods, determining how they are visually categorized.
		/// </summary>
		public ProcessedStockType ProcessedStockType { get; set; } = ProcessedStockType.Manufactured;

		/// <summary>
		/// Gets or sets whether to include stock lists that have been archived. Archived stock lists are hidden from default views but may still contain historical stock records.
		/// </summary>
		public bool? IsArchived { get; set; }
	}
}
