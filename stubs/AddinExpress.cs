// Stand-in for the Add-in Express framework (AddinExpress.MSO), which no registry serves: only the
// members the add-in uses. It registers a module with the mail program, connects it to the host and
// raises its events, and hands the host's ItemSend on to ADXOutlookAppEvents.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXOlItemSend_EventHandler(object sender, ADXOlItemSendEventArgs e);
    public enum ADXOfficeHostApp { ohaOutlook }
    public enum ADXOlDefaultFolders { olFolderInbox = 6 }

    public class ADXOlItemSendEventArgs : EventArgs
    {
        public object Item;
        public bool Cancel;
    }

    public class ADXAddinModule : Component
    {
        public const string AddinsKey = @"Software\Microsoft\Office\Outlook\Addins";
        public string AddinName, PageTitle, PageType;
        public bool RegisterForAllUsers;
        public ADXOfficeHostApp SupportedApps;
        public object HostApplication { get; private set; }
        public event ADXEvents_EventHandler AddinStartupComplete, AddinBeginShutdown, AddinFinalize;

        public virtual IContainer GetContainer() { return null; }
        public virtual void UninstallControls() { }

        RegistryKey Hive() { return RegisterForAllUsers ? Registry.LocalMachine : Registry.CurrentUser; }
        static string KeyOf(Type t) { return AddinsKey + "\\" + Marshal.GenerateProgIdForType(t); }

        public static void ADXRegister(Type t)
        {
            var module = (ADXAddinModule)Activator.CreateInstance(t);
            using (var key = module.Hive().CreateSubKey(KeyOf(t)))
            {
                key.SetValue("FriendlyName", module.AddinName);
                key.SetValue("LoadBehavior", 3);
                key.SetValue("CodeBase", t.Assembly.Location);
                key.SetValue("Class", t.FullName);
            }
        }

        public static void ADXUnregister(Type t)
        {
            ((ADXAddinModule)Activator.CreateInstance(t)).Hive().DeleteSubKeyTree(KeyOf(t), false);
        }

        public void Connect(Outlook.Application app)
        {
            HostApplication = app;
            foreach (var events in GetContainer().Components.OfType<ADXOutlookAppEvents>())
                events.Hook(app);
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        public void Disconnect()
        {
            AddinBeginShutdown?.Invoke(this, EventArgs.Empty);
            AddinFinalize?.Invoke(this, EventArgs.Empty);
            HostApplication = null;
        }

        public Control CreatePropertyPage()
        {
            return (Control)GetType().Assembly.CreateInstance(PageType);
        }
    }

    public class ADXOutlookAppEvents : Component
    {
        public event ADXOlItemSend_EventHandler ItemSend;

        public ADXOutlookAppEvents(IContainer container)
        {
            container.Add(this);
        }

        internal void Hook(Outlook.Application app)
        {
            app.ItemSend += (object item, ref bool cancel) =>
            {
                var e = new ADXOlItemSendEventArgs { Item = item, Cancel = cancel };
                ItemSend?.Invoke(this, e);
                cancel = e.Cancel;
            };
        }
    }

    // The host has no folders, so there are no item events to connect.
    public class ADXOutlookItemsEvents
    {
        public ADXOutlookItemsEvents(ADXAddinModule module) { }
        public void ConnectTo(ADXOlDefaultFolders folder, bool eventsOfHiddenItems) { }
        public void RemoveConnection() { }
    }
}
