/*
 * Entity linking a kitchen step to a basket set, with start, flag and end times, and owning its
 * line-item links. KitchenStepId is ulong to match KitchenStep.Id.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class KitchenStepBasketSet
    {
        public KitchenStepBasketSet()
        {
            KitchenStepBasketSetLineItems = new List<KitchenStepBasketSetLineItem>();
        }

        public ulong Id { get; set; }
        public ulong KitchenStepId { get; set; }
        public long BasketSetId { get; set; }
        public DateTime StartedAt { get; set; }
        /// <summary>
        /// Both are nullable, unlike StartedAt, so a row may lack them.
        /// </summary>
        public DateTime? FlaggedAt { get; set; }
        public DateTime? EndedAt { get; set; }

        public virtual BasketSet BasketSet { get; set; } = null!;
        public virtual KitchenStep KitchenStep { get; set; } = null!;
        public virtual ICollection<KitchenStepBasketSetLineItem> KitchenStepBasketSetLineItems { get; set; }
    }
}
