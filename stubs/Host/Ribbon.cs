// Stands in for the mail client's ribbon: reads the add-in's ribbon XML for an item window and
// calls the add-in's callbacks by name, as the Office runtime does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Host
{
    internal class Ribbon : IRibbonUI
    {
        /// <summary>What the add-in's GetRibbonExtensibility returned (null: no ribbon buttons).</summary>
        public static IRibbonExtensibility Extensibility;

        private static readonly Dictionary<string, List<XElement>> buttons = new Dictionary<string, List<XElement>>();

        /// <summary>The invalidated callbacks are read again when a window opens; the host reads no dynamic attributes.</summary>
        public void Invalidate() { }

        /// <summary>The button elements of the ribbon XML for ribbonId; the first time, the customUI onLoad runs.</summary>
        public static List<XElement> Buttons(string ribbonId)
        {
            List<XElement> list;
            if (buttons.TryGetValue(ribbonId, out list)) return list;
            list = new List<XElement>();
            string xml = null;
            try
            {
                if (Extensibility != null) xml = Extensibility.GetCustomUI(ribbonId);
            }
            catch (System.Exception) { }
            if (!string.IsNullOrEmpty(xml))
            {
                XElement customUI = XElement.Parse(xml);
                list = customUI.Descendants().Where(e => e.Name.LocalName == "button").ToList();
                string onLoad = (string)customUI.Attribute("onLoad");
                if (onLoad != null) Call(onLoad, new Ribbon());
            }
            buttons[ribbonId] = list;
            return list;
        }

        /// <summary>Calls the callback method by name on the ribbon object; an error is shown, as Office does for add-in UI errors.</summary>
        public static void Call(string method, object argument)
        {
            try
            {
                Extensibility.GetType().GetMethod(method).Invoke(Extensibility, new[] { argument });
            }
            catch (System.Exception ex)
            {
                MessageBox.Show((ex is TargetInvocationException ? ex.InnerException : ex).ToString(), "Add-in error in " + method);
            }
        }
    }

    internal class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, object context)
        {
            Id = id;
            Context = context;
        }

        public string Id { get; private set; }
        public object Context { get; private set; }
    }
}
