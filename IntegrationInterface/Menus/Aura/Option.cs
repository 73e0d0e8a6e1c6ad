using System;
using System.Collections.Generic;

namespace IntegrationInterface.Menus.Aura
{
    /// <summary>
    /// A name with a list of option items
    /// </summary>
    public class Option
    {
        ///<summary>
        ///The menu item id for an option
        ///</summary>
        public int Id { get; set; }

        ///<summary>
        ///The name of the option
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        ///Specifies the order the options should show, if there are multiple
        ///</summary>
        public decimal Order { get; set; }

        ///<summary>
        ///Specifies how many options (associated option items) are required to be added to the product - inclusive
        ///If set to more than 0, MaximumSelectionsAllowed should also be set.
        ///</summary>
        public int? MinimumSelectionsRequired { get; set; }

        ///<summary>
        ///Specifies how many options (associated option items) are allowed to be added to the product - inclusive
        ///If set to more than 0, MinumumSelectionsRequired should also be set.
        ///</summary>
        public int? MaximumSelectionsAllowed { get; set; }

        ///<summary>
        ///Specifies an internal code describing the option, should be unique as per the store product code
        ///</summary>
        public string Code { get; set; }

        ///<summary>
        ///Specifies a list of product option items that can be selected as part of this option
        ///</summary>
        public IList<OptionItem> OptionItems { get; set; } = new List<OptionItem>();

        ///<summary>
        ///Specifies if a duplicate selection is valid or not.  Coca cola and coca cola is invalid, 2xburger and 2xburger is valid. False by default
        ///</summary>
        public bool AllowDuplicateSelections { get; set; }

        ///<summary>
        ///A null means this option will always be added as long as not otherwise restricted.
        ///A list of non-empty variant values indicates the exact trigger condition.
        ///A list of empty variant values is a special case for only trigger in no-variants situation (e.g. triggers a burger only should important drink)
        ///e.g. { [], //A special case for burger, burger - no drink
        ///       [1,2] //Burger plus drink size large // 1 = burger, 2 = drink_size_large
        ///       [1,3] //Burger plus drink size desert // 1 = burger, 3 = drink_size_desert
        ///      }
        ///For the optional submenu, the variant values for desired option items with be added automatically.
        ///Hence, each variant value pair provided in each array is an explicit condition, and the variant overides for Submenus do not have they effect.
        ///</summary>
        public TriggerFilters TriggerFilters { get; set; }

        /// <summary>
        /// Limits which option items may be chosen in this option. The two lists in
        /// OptionItemFilters are separate kinds of check.
        /// </summary>
        public OptionItemFilters OptionItemFilters { get; set; }

        /// <summary>
        /// A collection of price alterations.  These alterations can, as the name suggests alter the price of an option
        /// </summary>
        public IList<PriceAlteration> PriceAlterations { get; set; }

        ///<summary>
        ///Specifies a default operation type if not specified on the option item
        ///</summary>
        public int? DefaultOperationType { get; set; }

        /// <summary>
        /// Specifies custom text for the "No Thanks" button that is evented if applicable as part of the optional sub menu
        /// </summary>
        public string? NoThanksButtonText { get; set; }
    }

    /// <summary>
    /// Each int[] in ExactVariantValues is one complete condition, and the list holds alternatives,
    /// so [1,2] and [1,3] each trigger the option on their own pair. An empty inner array matches
    /// only the no-variant case. A null list adds the option unconditionally.
    /// </summary>
    public class TriggerFilters
    {
        /// <summary>
        /// A null means this option will always be added as long as not otherwise restricted.
        /// A list of non-empty variant values indicates the exact trigger condition.
        /// 
        /// e.g. { [], //A special case for burger, burger - no drink
        /// [1,2] //Burger plus drink size large // 1 = burger, 2 = drink_size_large
        /// [1,3] //Burger plus drink size desert // 1 = burger, 3 = drink_size_desert
        /// }
        /// </summary>
        public IList<int[]> ExactVariantValues { get; set; }

        /// <summary>
        /// Specifies if an option should not show nested options
        /// A BOWL for example - if prevent option nesting is true, a submenu with the bowl will not show dressings button
        /// even though the bowl would normally trigger a dressing option.
        /// </summary>
        public bool? PreventOptionNesting { get; set; }
    }

    /// <summary>
    /// MatchParentVariants is a flat list of value ids checked against the trigger product.
    /// ExactVariantValues is instead a list of alternative conditions, in the same shape as
    /// TriggerFilters.
    /// </summary>
    public class OptionItemFilters
    {
        /// <summary>
        /// Specifies a list of variant values (on the trigger product) that must be matches to be a valid selection
        /// e.g. for a meat selection of a 2 product salad, [1] would limit the selection to only the variant value 1
        /// (which needs to be set to the primary menu).
        /// </summary>
        public IList<int>? MatchParentVariants { get; set; }

        /// <summary>
        /// A null means any selection on this option item is valid in this option. e.g the hot choco only works in the drinks option
        /// A list of non-empty exact variant values conditions that need to be apply to an OPTION  - not the ITEM, so this is the same as the trigger filters. E.g. for a bowl [1,2] add drink only
        /// A list of empty variant values is a special case for only trigger in no-variants situation (e.g. triggers a burger only should important drink)
        /// e.g. { [], //A special case for burger, burger - no drink
        /// [1,2] //Burger plus drink size large // 1 = burger, 2 = drink_size_large
        /// [1,3] //Burger plus drink size desert // 1 = burger, 3 = drink_size_desert
        /// }
        /// For the optional submenu, the variant values for desired option items with be added automatically.
        /// Hence, each variant value pair provided in each array is an explicit condition, and the variant overides for Submenus do not have they effect.
        /// </summary>
        public IList<int[]> ExactVariantValues { get; set; }
    }

    /// <summary>
    /// Each obsolete string has an int twin: PoolType with PoolTypeId, and TargetType with
    /// TargetTypeId. Obsolete does not stop System.Text.Json writing them, so both reach the POS
    /// and must describe the same type.
    /// </summary>
    public class PriceAlteration
    {
        public string Name { get; set; }

        /// <summary>
        /// Keep in step with PoolTypeId until the POS reads only the id.
        /// </summary>
        [Obsolete("This must be removed once the POS has switched to using the enum value")]
        public string PoolType { get; set; }
        /// <summary>
        /// Not nullable, so a payload without this field yields 0.
        /// </summary>
        public int MinPoolSize { get; set; }

        /// <summary>
        /// Keep in step with TargetTypeId.
        /// </summary>
        [Obsolete("This must be removed once the POS has switched to using the enum value")]
        public string TargetType { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from a count of 0.
        /// </summary>
        public int? TargetCount { get; set; }
        public PriceAlterationAction Action { get; set; }
        /// <summary>
        /// May be null, so check it before reading ExactVariantValues.
        /// </summary>
        public PriceAlterationFilters? Filters { get; set; }
        public int PoolTypeId { get; set; }
        public int TargetTypeId { get; set; }
    }

    /// <summary>
    /// Type is the obsolete string form of ActionTypeId. Both are written and should agree.
    /// DiscountId and Price are each nullable, so either may be absent.
    /// </summary>
    public class PriceAlterationAction
    {
        [Obsolete("This must be removed once the POS has switched to using the enum value")]
        public string Type { get; set; }
        public int? DiscountId { get; set; }
        public decimal? Price { get; set; }
        public int ActionTypeId { get; set; }
    }

    /// <summary>
    /// Same shape as TriggerFilters.ExactVariantValues: each inner array is one alternative
    /// condition.
    /// </summary>
    public class PriceAlterationFilters
    {
        /// <summary>
        /// A null means this option will always be added as long as not otherwise restricted.
        /// A list of non-empty variant values indicates the exact trigger condition.
        /// 
        /// e.g. { [], //A special case for burger, burger - no drink
        /// [1,2] //Burger plus drink size large // 1 = burger, 2 = drink_size_large
        /// [1,3] //Burger plus drink size desert // 1 = burger, 3 = drink_size_desert
        /// }
        /// </summary>
        public IList<int[]> ExactVariantValues { get; set; }
    }
}
