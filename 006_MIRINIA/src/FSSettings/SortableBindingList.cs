using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FSSettings
{
    /// <summary>
    /// BindingList that a bound DataGridView can sort by a column: the items are ordered by the
    /// value of the column's property. The sort is stable, so equal values keep their order.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool m_isSorted;
        private PropertyDescriptor m_sortProperty;
        private ListSortDirection m_sortDirection = ListSortDirection.Ascending;

        #region Constructors

        public SortableBindingList()
        {
        }

        #endregion Constructors

        #region Sorting

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return m_isSorted;
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return m_sortProperty;
            }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return m_sortDirection;
            }
        }

        /// <summary>
        /// Reorders the items in place and raises one ListChanged Reset.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            if (prop == null)
            {
                throw new ArgumentNullException("prop");
            }
            Comparer<object> comparer = Comparer<object>.Create(compareValues);
            // OrderBy and OrderByDescending are stable sorts.
            List<T> sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(item => prop.GetValue(item), comparer).ToList()
                : Items.OrderByDescending(item => prop.GetValue(item), comparer).ToList();
            Items.Clear();
            foreach (T item in sorted)
            {
                Items.Add(item);
            }
            m_sortProperty = prop;
            m_sortDirection = direction;
            m_isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Forgets the sort; the items keep their current order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            m_isSorted = false;
            m_sortProperty = null;
            m_sortDirection = ListSortDirection.Ascending;
        }

        /// <summary>
        /// Null comes first; values that are not IComparable are compared by their text.
        /// </summary>
        private static int compareValues(object x, object y)
        {
            if (x == null || y == null)
            {
                return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            }
            IComparable comparable = x as IComparable;
            if (comparable != null && x.GetType() == y.GetType())
            {
                return comparable.CompareTo(y);
            }
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        #endregion Sorting
    }
}
