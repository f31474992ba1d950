/*
 * A binding list of CaseMaster records that sorts itself with a PropertyComparer. When it is given
 * a CaseMasterFactory, it deletes each removed record from the database before taking it out of
 * the list.
 */
namespace DrameMex {
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    
    [Serializable()]
    public class CaseMasterCollection : BindingList<CaseMaster> {
        
        /// <summary>
        /// Marked NonSerialized, so a deserialized collection has no factory and its removals only
        /// change the list.
        /// </summary>
        [NonSerialized()]
        private CaseMasterFactory _factory;
        
        /// <summary>
        /// Serialized, unlike the sort direction and property, which come back as Ascending and
        /// null after deserialization.
        /// </summary>
        private bool _isSorted = false;
        
        [NonSerialized()]
        private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
        
        [NonSerialized()]
        private PropertyDescriptor _currentSortProp = null;
        
        public CaseMasterCollection() {
        }
        
        public CaseMasterCollection(CaseMasterFactory pFactory) {
            this._factory = pFactory;
        }

        public void AddRange(System.Collections.IList pList) {
            // Each element goes through Add and so through InsertItem; an element that is not a
            // CaseMaster makes the foreach cast throw.
            foreach (CaseMaster tempInList in pList) {
                this.Add(tempInList);
            }
        }

        /// <summary>
        /// Deletes in the database before removing from the list, so a failed delete leaves the
        /// item in place. A collection built without a factory only removes items from the list.
        /// </summary>
        protected override void RemoveItem(int pIndex) {
            CaseMaster tempInList = base.Items[pIndex];
            if (this._factory != null)
                this._factory.Delete(tempInList);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, CaseMaster pCaseMaster) {
            base.InsertItem(pIndex, pCaseMaster);
        }

        protected override bool SupportsSortingCore {
            get {
                return true;
            }
        }

        protected override bool IsSortedCore {
            get {
                return this._isSorted;
            }
        }
        
        /// <summary>
        /// Sorts with the pDirection argument and stores it as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection) {
            // Sorting happens only when the backing store is a List<CaseMaster>; otherwise only
            // the sort property is recorded.
            List<CaseMaster> tempList = (base.Items as List<CaseMaster>);
            if ((tempList != null)) {
                PropertyComparer<CaseMaster> pc = new PropertyComparer<CaseMaster>(pProperty, pDirection);
                tempList.Sort(pc);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // Reset tells bound controls to reread the whole list, since every position may have
            // changed.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        
        protected override void RemoveSortCore() {
            // Clears the flag only; the items keep their sorted order.
            this._isSorted = false;
        }

        protected override PropertyDescriptor SortPropertyCore {
            get {
                return _currentSortProp;
            }
        }
        
        protected override ListSortDirection SortDirectionCore {
            get {
                return this._currentDirection;
            }
        }
    }
}
