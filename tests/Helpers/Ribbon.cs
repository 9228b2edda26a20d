/*
 * Connects the add-in to a Word Application as the host does at startup, optionally gives it a
 * task pane factory, parses the ribbon XML it returns and fires the root onLoad callback.
 * Callbacks are then called by control id: the named attribute holds an add-in method name, which
 * is invoked by reflection.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using DALNELOR.TheThucVanBan;
using Extensibility;
using Microsoft.Office.Core;

namespace TheThucVanBan.Tests
{
    /// <summary>Add-in nối vào Application của stand-in như Word nối nó; gọi callback theo tên mà ribbon XML ghi.</summary>
    public class Ribbon
    {
        public readonly DALNELORAddin AddIn = new DALNELORAddin();
        public readonly RibbonUI UI = new RibbonUI();
        public readonly TaskPaneFactory Panes = new TaskPaneFactory();
        public readonly XDocument Xml;
        public int Invalidations;

        public Ribbon(Microsoft.Office.Interop.Word.Application app, bool withTaskPanes = true)
        {
            Array custom = new object[0];
            AddIn.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            if (withTaskPanes) AddIn.CTPFactoryAvailable(Panes);
            Xml = XDocument.Parse(AddIn.GetCustomUI("Microsoft.Word.Document"));
            // Counts each invalidation so tests can assert that the ribbon was refreshed.
            UI.Invalidated += id => Invalidations++;
            Call(Xml.Root, "onLoad", UI);
        }

        public XElement Control(string id) { return Xml.Descendants().Single(e => (string)e.Attribute("id") == id); }

        public object Call(string id, string callback, params object[] args)
        {
            // A RibbonControl for the id goes first, as ribbon callbacks take it, followed by the
            // caller's arguments.
            return Call(Control(id), callback, new object[] { new RibbonControl(id) }.Concat(args).ToArray());
        }

        private object Call(XElement element, string callback, params object[] args)
        {
            return AddIn.GetType().GetMethod((string)element.Attribute(callback)).Invoke(AddIn, args);
        }
    }
}
