using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Onlooker;
using Xunit;

public class AddinTests : IDisposable
{
    static readonly string Dll = typeof(AddinModule).Assembly.Location;
    readonly StringWriter output = new StringWriter();

    public AddinTests()
    {
        Console.SetOut(output);
        Outlook.Program.Main(new[] { "register", Dll });
    }

    public void Dispose()
    {
        Outlook.Program.Main(new[] { "unregister", Dll });
    }

    static RegistryKey AddinKey()
    {
        return Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\Outlook\Addins\Onlooker.AddinModule");
    }

    [Fact]
    public void RegisterAddsTheAddinForAllUsersAndUnregisterRemovesIt()
    {
        using (var key = AddinKey())
        {
            Assert.Equal("Onlooker", key.GetValue("FriendlyName"));
            Assert.Equal(3, key.GetValue("LoadBehavior"));
        }
        // Dispose unregisters again after this. The key is already gone by then, but
        // DeleteSubKeyTree is called with throwOnMissingSubKey false, so the second call does
        // nothing.
        Outlook.Program.Main(new[] { "unregister", Dll });
        Assert.Null(AddinKey());
    }

    [Fact]
    public void HostLoadsAndConnectsTheAddinThenUnloadsIt()
    {
        var app = new Outlook.Application();
        app.Start();
        var module = Assert.IsType<AddinModule>(app.Addins.Single());
        Assert.Same(app, module.OutlookApp);
        app.Quit();
        // Disconnect clears HostApplication, so null shows the module was disconnected.
        Assert.Null(module.HostApplication);
    }

    [Fact]
    public void SendIsNotCancelledWithoutALicence()
    {
        Outlook.Program.Main(new[] { "send", "Please see attached the report." });
        // Skip(1) drops "Done: register", written by the constructor. Take(4) stops before the
        // "Done: unregister" that Dispose writes later.
        Assert.Equal(new[] { "Loaded Onlooker", "Startup complete", "Mail sent", "Shut down" },
            output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Take(4));
    }

    [Fact]
    public void StrToByteArrayGivesAsciiBytes()
    {
        // The expected bytes are 'a', 'b' and 63 ('?'), the ASCII replacement for the non-ASCII é.
        Assert.Equal(new byte[] { 97, 98, 63 }, new AddinModule().StrToByteArray("ab\u00e9"));
    }

    [Fact]
    public void OptionsPageEditIsSavedWhenTheAddinIsUnloaded()
    {
        var app = new Outlook.Application();
        app.Start();
        var page = app.Addins.Single().CreatePropertyPage();
        var settings = (ApplicationSettingsBase)page.Controls.OfType<PropertyGrid>().Single().SelectedObject;
        // Resetting first means a value saved by an earlier run can't make the assertion pass.
        settings.Reset();
        var term = Guid.NewGuid().ToString();
        settings["TermUser"] = term;
        app.Quit();
        // Reload reads the stored values again, so the assertion checks what Quit saved, not only
        // the value held in memory.
        settings.Reload();
        Assert.Equal(term, settings["TermUser"]);
    }
}
