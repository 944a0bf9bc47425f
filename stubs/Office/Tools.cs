// Stands in for the Visual Studio Tools for Office runtime (Microsoft.Office.Tools*): the add-in
// base class the mail client's runtime starts, and the ribbon / form-region collections that the
// generated Globals class derives from.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Office.Tools
{
    /// <summary>The add-in base class; the host calls OnStartup, GetRibbonExtensibility and OnShutdown.</summary>
    public class AddIn
    {
        /// <summary>The mail client's Application object, set by the host before start-up.</summary>
        public object HostApplication { get; set; }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected virtual void Initialize() { }

        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject() { return null; }

        public void OnStartup()
        {
            Initialize();
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        public void OnShutdown()
        {
            if (Shutdown != null) Shutdown(this, EventArgs.Empty);
        }

        public Microsoft.Office.Core.IRibbonExtensibility GetRibbonExtensibility()
        {
            return CreateRibbonExtensibilityObject();
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>The designer ribbons of the add-in; it has none, so every collection is empty.</summary>
    public class RibbonReadOnlyCollection : ReadOnlyCollection<object>
    {
        public RibbonReadOnlyCollection() : base(new List<object>()) { }

        /// <summary>The designer ribbons shown in one window (context): none.</summary>
        protected T GetRibbonContextCollection<T>(object context) where T : RibbonReadOnlyCollection, new()
        {
            return new T();
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion { }

    public class FormRegionReadOnlyCollection : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionReadOnlyCollection() : base(new List<IFormRegion>()) { }

        public FormRegionReadOnlyCollection(IList<IFormRegion> list) : base(list) { }
    }
}
