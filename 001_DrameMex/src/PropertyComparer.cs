using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Compares two items on one property in the given direction; used by the collections'
    /// ApplySortCore. Nulls sort first in ascending order.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly PropertyDescriptor _property;
        private readonly ListSortDirection _direction;

        public PropertyComparer(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            if (pProperty == null) throw new ArgumentNullException("pProperty");
            _property = pProperty;
            _direction = pDirection;
        }

        public int Compare(T x, T y)
        {
            int result = Comparer.Default.Compare(_property.GetValue(x), _property.GetValue(y));
            return _direction == ListSortDirection.Ascending ? result : -result;
        }
    }
}
