// Stand-in for Office's add-in plumbing (Extensibility, Microsoft.Office.Core): not Office itself.
// The interfaces Word calls the add-in through, the ribbon's control and UI objects, and the task pane factory.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Extensibility
{
    public enum ext_ConnectMode { ext_cm_AfterStartup = 0, ext_cm_Startup = 1, ext_cm_External = 2, ext_cm_CommandLine = 3 }
    public enum ext_DisconnectMode { ext_dm_HostShutdown = 0, ext_dm_UserClosed = 1 }

    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Office's IRibbonControl also has Context, which gives the window that holds the control.
    /// This stub has no Context.
    /// </summary>
    public interface IRibbonControl
    {
        string Id { get; }
        string Tag { get; }
    }

    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface ICustomTaskPaneConsumer
    {
        void CTPFactoryAvailable(ICTPFactory CTPFactoryInst);
    }

    public interface ICTPFactory
    {
        CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow);
    }

    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionTop = 1, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3, msoCTPDockPositionFloating = 4 }

    /// <summary>Điều khiển ribbon mà host chuyển cho callback.</summary>
    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, string tag = null) { Id = id; Tag = tag; }
        public string Id { get; private set; }
        public string Tag { get; private set; }
    }

    /// <summary>Ribbon của host: Invalidate báo cho host hỏi lại các callback get*.</summary>
    public class RibbonUI : IRibbonUI
    {
        public event Action<string> Invalidated;
        /// <summary>
        /// Nothing calls the get* callbacks again here. Invalidate only raises Invalidated, passing
        /// null for the whole ribbon.
        /// </summary>
        public void Invalidate() { if (Invalidated != null) Invalidated(null); }
        public void InvalidateControl(string ControlID) { if (Invalidated != null) Invalidated(ControlID); }
    }

    public class CustomTaskPane
    {
        private bool visible;
        internal CustomTaskPane(string title, object content) { Title = title; ContentControl = content; Width = 300; }
        public string Title { get; private set; }
        public object ContentControl { get; private set; }
        public int Width { get; set; }
        public MsoCTPDockPosition DockPosition { get; set; }
        public bool Visible { get { return visible; } set { visible = value; if (VisibleStateChange != null) VisibleStateChange(this); } }
        public event Action<CustomTaskPane> VisibleStateChange;
    }

    /// <summary>Tạo ngăn tác vụ: nội dung là một thể hiện mới của lớp mang ProgId đã nêu.</summary>
    public class TaskPaneFactory : ICTPFactory
    {
        public readonly List<CustomTaskPane> Panes = new List<CustomTaskPane>();
        public event Action<CustomTaskPane> Created;

        /// <summary>
        /// Office creates a registered ActiveX control by its ProgID in the given window. This stub
        /// ignores CTPParentWindow and only searches loaded assemblies for a type whose ProgId
        /// matches. It throws COMException when none matches.
        /// </summary>
        public CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type type in types)
                {
                    if (type == null) continue;
                    ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                    if (progId == null || progId.Value != CTPAxID) continue;
                    CustomTaskPane pane = new CustomTaskPane(CTPTitle, Activator.CreateInstance(type));
                    Panes.Add(pane);
                    if (Created != null) Created(pane);
                    return pane;
                }
            }
            throw new COMException("Class not registered: " + CTPAxID);
        }
    }
}
