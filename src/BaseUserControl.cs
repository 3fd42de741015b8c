using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Framework
{
    public delegate EventArgs ActionHandler(string action, object sender, EventArgs data);

    /// <summary>
    /// A module of the client: the host runs the actions it registers by name through ExecuteAction.
    /// </summary>
    public class BaseUserControl : XtraUserControl
    {
        private readonly Dictionary<string, (ActionHandler Handler, bool Asynchronous)> mActions = new Dictionary<string, (ActionHandler, bool)>();

        public virtual void RegisterHandlers()
        {
        }

        /// <summary>An asynchronous action is posted to the control's thread and answers null at once.</summary>
        protected void AddSupportedAction(string action, ActionHandler handler, bool asynchronous)
        {
            mActions[action] = (handler, asynchronous);
        }

        public EventArgs ExecuteAction(string action, object sender, EventArgs data)
        {
            if (!mActions.TryGetValue(action, out var registered))
            {
                throw new NotSupportedException($"{GetType().Name} does not support the action {action}");
            }
            if (registered.Asynchronous)
            {
                BeginInvoke(registered.Handler, action, sender, data);
                return null;
            }
            return registered.Handler(action, sender, data);
        }
    }
}

namespace PELDEBEX.Client.Framework.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string name) => Name = name;

        public string Name { get; }
        public bool AllowMultipleInstances { get; set; }
    }
}
