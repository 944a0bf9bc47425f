// Stands in for the Office shared library (Microsoft.Office.Core): the ribbon interfaces the
// add-in implements or receives, and the command bars the mail client's explorer window shows.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
    }

    public interface IRibbonUI
    {
        void Invalidate();
    }

    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars : IEnumerable
    {
        private readonly List<CommandBar> bars = new List<CommandBar>();

        internal CommandBars()
        {
            ActiveMenuBar = Add("Menu Bar", Type.Missing, true, false);
        }

        public CommandBar ActiveMenuBar { get; private set; }

        /// <summary>A bar by name, or by 1-based position.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                if (Index is int) return bars[(int)Index - 1];
                CommandBar bar = bars.Find(b => b.Name == (string)Index);
                if (bar == null) throw new ArgumentException("No command bar named " + Index);
                return bar;
            }
        }

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            string name = Name as string ?? "Custom " + (bars.Count + 1);
            if (bars.Exists(b => b.Name == name)) throw new ArgumentException("A command bar named " + name + " exists");
            CommandBar bar = new CommandBar(name, bars);
            bars.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator() { return bars.ToArray().GetEnumerator(); }
    }

    public class CommandBar
    {
        private readonly List<CommandBar> owner;

        /// <summary>owner is the list the bar belongs to, or null for a context menu's bar.</summary>
        internal CommandBar(string name, List<CommandBar> owner)
        {
            Name = name;
            Visible = true;
            Controls = new CommandBarControls();
            this.owner = owner;
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; private set; }

        /// <summary>
        /// Any bar here can be deleted, including the Menu Bar the constructor makes, while Office
        /// does not allow a built-in command bar to be deleted.
        /// </summary>
        public void Delete()
        {
            if (owner != null) owner.Remove(this);
        }
    }

    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        internal CommandBarControls() { }

        public int Count { get { return controls.Count; } }

        /// <summary>A control by 1-based position, or by caption.</summary>
        public CommandBarControl this[object Index]
        {
            get
            {
                if (Index is int) return controls[(int)Index - 1];
                CommandBarControl control = controls.Find(c => c.Caption == (string)Index);
                if (control == null) throw new ArgumentException("No control captioned " + Index);
                return control;
            }
        }

        /// <summary>Type is an MsoControlType, or missing for a button. Before is a 1-based position.</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl control;
            // Id, Parameter and Temporary are ignored, and every type except msoControlPopup gives
            // a button; in Office a nonzero Id adds a copy of that built-in control.
            if (Type is MsoControlType && (MsoControlType)Type == MsoControlType.msoControlPopup)
                control = new CommandBarPopup();
            else
                control = new CommandBarButton();
            control.owner = controls;
            if (Before is int && (int)Before >= 1 && (int)Before <= controls.Count)
                controls.Insert((int)Before - 1, control);
            else
                controls.Add(control);
            return control;
        }

        public IEnumerator GetEnumerator() { return controls.ToArray().GetEnumerator(); }
    }

    public abstract class CommandBarControl
    {
        internal List<CommandBarControl> owner;

        internal CommandBarControl()
        {
            Visible = true;
            Enabled = true;
        }

        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool BeginGroup { get; set; }

        public void Delete(object Temporary)
        {
            owner.Remove(this);
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        internal CommandBarButton() { }

        public MsoButtonStyle Style { get; set; }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>What a click on the button does: raises Click.</summary>
        public void Execute()
        {
            // CancelDefault has no effect here because no button has a built-in action, whereas in
            // Office a handler sets it to stop a built-in control's own action.
            bool cancelDefault = false;
            if (Click != null) Click(this, ref cancelDefault);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup()
        {
            Controls = new CommandBarControls();
        }

        public CommandBarControls Controls { get; private set; }
    }
}
