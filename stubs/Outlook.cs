// Stand-in for the mail program (Outlook), which can't run here: the few object-model members the
// add-in calls, and a plain host that loads the registered add-ins. Usage:
//   Host.exe register|unregister <add-in dll>   (as regasm does)
//   Host.exe send <body> [attachment names...]
//   Host.exe options
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;

namespace Outlook
{
    public interface _Application
    {
    }

    public class MailItem
    {
        public string Body;
        /// <summary>
        /// Outlook's MailItem.Attachments is an Attachments collection of Attachment objects,
        /// indexed from 1; here it is a plain list of names.
        /// </summary>
        public List<string> Attachments = new List<string>();
    }

    public delegate void ApplicationEvents_ItemSendEventHandler(object Item, ref bool Cancel);

    public class Application : _Application
    {
        public readonly List<ADXAddinModule> Addins = new List<ADXAddinModule>();
        public event ApplicationEvents_ItemSendEventHandler ItemSend;

        public void Start()
        {
            foreach (var hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
                using (var addins = hive.OpenSubKey(ADXAddinModule.AddinsKey))
                    foreach (var name in addins?.GetSubKeyNames() ?? new string[0])
                        using (var key = addins.OpenSubKey(name))
                        {
                            if ((int)key.GetValue("LoadBehavior", 0) != 3) continue;
                            var assembly = Assembly.LoadFrom((string)key.GetValue("CodeBase"));
                            var module = (ADXAddinModule)assembly.CreateInstance((string)key.GetValue("Class"));
                            Console.WriteLine("Loaded " + key.GetValue("FriendlyName"));
                            Addins.Add(module);
                            module.Connect(this);
                        }
            Console.WriteLine("Startup complete");
        }

        public void Quit()
        {
            Addins.ForEach(module => module.Disconnect());
            Addins.Clear();
            Console.WriteLine("Shut down");
        }

        // Sends the mail unless an ItemSend handler cancels.
        public bool Send(MailItem mail)
        {
            // In Outlook, Send is a MailItem method that returns nothing, and Application has no
            // Send; here the application raises ItemSend itself and reports the outcome as a bool.
            bool cancel = false;
            ItemSend?.Invoke(mail, ref cancel);
            return !cancel;
        }

        public void ShowOptions()
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var module in Addins.Where(module => module.PageType != null))
            {
                var page = module.CreatePropertyPage();
                page.Dock = DockStyle.Fill;
                tabs.TabPages.Add(new TabPage(module.PageTitle) { Controls = { page } });
            }
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            var dialog = new Form { Text = "Options", Width = 500, Height = 500, AcceptButton = ok, Controls = { tabs, ok } };
            dialog.ShowDialog();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args[0].EndsWith("register"))
            {
                var function = args[0] == "register" ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
                foreach (var type in Assembly.LoadFrom(args[1]).GetExportedTypes())
                    foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                        if (method.IsDefined(function, false)) method.Invoke(null, new object[] { type });
                Console.WriteLine("Done: " + args[0]);
                return;
            }
            var app = new Application();
            app.Start();
            if (args[0] == "send")
            {
                var mail = new MailItem { Body = args[1] };
                mail.Attachments.AddRange(args.Skip(2));
                Console.WriteLine(app.Send(mail) ? "Mail sent" : "Mail cancelled");
            }
            else if (args[0] == "options")
                app.ShowOptions();
            app.Quit();
        }
    }
}
