namespace FileSearch.States
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using FileSearcher;
    using FileSearcher.States;

    /// <summary>
    /// The state a searcher is in before its first search; starting a search leaves this state.
    /// </summary>
    internal sealed class CreatedSearchState : SearcherStateBase
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CreatedSearchState"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <exception cref="System.ArgumentNullException">owner</exception>
        public CreatedSearchState(IFileSearcher owner)
            : base()
        {
            // Owner is required because starting a search forwards to it.
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            this.Owner = owner;
        }

        public override FileSearcherState GetSearcherState()
        {
            return FileSearcherState.Created;
        }

        /// <summary>
        /// Starts the search.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="locations">The locations.</param>
        public override void StartSearch(IEnumerable<ISearchFilter> filters, ISearchLocationSettings locations)
        {
            // The state change is raised before the owner's search begins, so listeners see the
            // new state with a proxy for the owner before any search work happens.
            this.ChangeState(this, new StateChangeEventArgs(new SearcherProxy(this.Owner)));
            this.Owner.StartSearch(filters, locations);
        }
    }
}
