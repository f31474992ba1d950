using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GenWise.Web.Controls
{
    /// <summary>
    /// An ObjectDataSource whose updates and deletes call the factory method named by the
    /// parameters the pages' Updating/Deleting handlers leave (p&lt;Entity&gt;), and by the
    /// UpdateMethod as those handlers leave it (Insert for a new row).
    /// Mono's ObjectDataSource chooses the method before it raises Updating/Deleting, from the
    /// grid's or form's field values and keys, for which no factory method exists.
    /// </summary>
    public class FactoryDataSource : System.Web.UI.WebControls.ObjectDataSource
    {
        private HandlerOrderView _view;
        private string _resolvedUpdateMethod;
        private bool _updateMethodChanged;

        protected override DataSourceView GetView(string viewName)
        {
            if (_view == null) _view = new HandlerOrderView(this, (ObjectDataSourceView)base.GetView(viewName));
            return _view;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribed after the page's own handlers (Page_Load runs first), so it sees the
            // UpdateMethod they have chosen.
            Updating += CancelIfUpdateMethodChanged;
        }

        private void CancelIfUpdateMethodChanged(object pSender, ObjectDataSourceMethodEventArgs pEventArgs)
        {
            if (pEventArgs.Cancel || UpdateMethod == _resolvedUpdateMethod) return;
            _updateMethodChanged = true;
            pEventArgs.Cancel = true;
        }

        /// <summary>
        /// The data source's own view, given no field values or keys: the method is then chosen
        /// by the declared parameters, which the handlers fill.
        /// </summary>
        private class HandlerOrderView : DataSourceView
        {
            private readonly FactoryDataSource _owner;
            private readonly ObjectDataSourceView _inner;

            public HandlerOrderView(FactoryDataSource pOwner, ObjectDataSourceView pInner)
                : base(pOwner, pInner.Name)
            {
                _owner = pOwner;
                _inner = pInner;
                _inner.DataSourceViewChanged += delegate(object pSender, EventArgs pEventArgs) { OnDataSourceViewChanged(pEventArgs); };
            }

            public override bool CanDelete { get { return _inner.CanDelete; } }
            public override bool CanInsert { get { return _inner.CanInsert; } }
            public override bool CanPage { get { return _inner.CanPage; } }
            public override bool CanRetrieveTotalRowCount { get { return _inner.CanRetrieveTotalRowCount; } }
            public override bool CanSort { get { return _inner.CanSort; } }
            public override bool CanUpdate { get { return _inner.CanUpdate; } }

            protected override IEnumerable ExecuteSelect(DataSourceSelectArguments pArguments)
            {
                return _inner.Select(pArguments);
            }

            protected override int ExecuteUpdate(IDictionary pKeys, IDictionary pValues, IDictionary pOldValues)
            {
                _owner._resolvedUpdateMethod = _owner.UpdateMethod;
                _owner._updateMethodChanged = false;
                int lResult = _inner.Update(new Hashtable(), new Hashtable(), null);
                // A handler switched the method (Save to Insert): run again with that method.
                if (_owner._updateMethodChanged)
                {
                    _owner._resolvedUpdateMethod = _owner.UpdateMethod;
                    lResult = _inner.Update(new Hashtable(), new Hashtable(), null);
                }
                return lResult;
            }

            protected override int ExecuteDelete(IDictionary pKeys, IDictionary pOldValues)
            {
                return _inner.Delete(new Hashtable(), null);
            }
        }
    }
}
