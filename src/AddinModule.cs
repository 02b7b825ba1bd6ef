/*
 * Outlook add-in that registers through COM, attaches item events to the Inbox once Outlook
 * finishes starting, and checks each outgoing item before it is sent. The ItemSend handler is
 * wired in the adxOutlookEvents property setter, which runs when InitializeComponent assigns the
 * events component, so assigning through the property rather than the field is what connects it.
 * On send, the body is searched for attachment phrases enabled in the settings plus one
 * user-defined term. If any of them match while the attachment count is at or below a configured
 * number, the user is asked whether to send anyway. Settings are saved when the add-in finalizes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Onlooker.My;
using Microsoft.VisualBasic;

namespace Onlooker
{
    /// <summary>
    /// The fixed Guid and ProgId give this module its COM identity, under which it is registered
    /// and loaded.
    /// </summary>
    [Guid("CD3D41EF-C35C-4BDC-81F6-D8B35668BD69")]
    [ProgId("Onlooker.AddinModule")]
    public class AddinModule : ADXAddinModule
    {
        [System.Runtime.CompilerServices.AccessedThroughProperty("adxOutlookEvents")]
        private ADXOutlookAppEvents _adxOutlookEvents;
        private System.ComponentModel.IContainer components;

        internal virtual ADXOutlookAppEvents adxOutlookEvents
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._adxOutlookEvents;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The same handler is removed from the old component before it is added to the new
                // one, so replacing the component never leaves two subscriptions, and assigning
                // null simply detaches it.
                ADXOlItemSend_EventHandler handler = this.adxOutlookEvents_ItemSend;
                if (this._adxOutlookEvents != null)
                    this._adxOutlookEvents.ItemSend -= handler;
                this._adxOutlookEvents = value;
                if (this._adxOutlookEvents != null)
                    this._adxOutlookEvents.ItemSend += handler;
            }
        }

        /// <summary>
        /// Assigning adxOutlookEvents here goes through the property setter, which is what attaches
        /// the ItemSend handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.AddinName = "Onlooker";
            this.PageTitle = "Onlooker Options";
            this.PageType = "Onlooker.PropertyPageOnlookerOptions";
            this.RegisterForAllUsers = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
        }

        public override System.ComponentModel.IContainer GetContainer()
        {
            // Created on demand so callers get a container even before InitializeComponent has
            // run.
            if (this.components == null)
                this.components = new System.ComponentModel.Container();
            return this.components;
        }

		/// <summary>
		/// COM registration calls this when the assembly is registered, and AddinUnregister when it
		/// is unregistered; both defer to the base-class helpers.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunction()]
		public static void AddinRegister(System.Type t)
		{
			ADXRegister(t);
		}
		[System.Runtime.InteropServices.ComUnregisterFunction()]
		public static void AddinUnregister(System.Type t)
		{
			ADXUnregister(t);
		}

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public AddinModule()
            : base()
        {
            // ItemsEvents is created here, before InitializeComponent, and AddinStartupComplete
            // later calls it without a null check.
            this.AddinFinalize += new ADXEvents_EventHandler(AddinModule_AddinFinalize);
            this.AddinBeginShutdown += new ADXEvents_EventHandler(AddinModule_AddinBeginShutdown);
            this.AddinStartupComplete += new ADXEvents_EventHandler(AddinModule_AddinStartupComplete);
            this.ItemsEvents = new OutlookItemEventsClass1(this);
            Application.EnableVisualStyles();
            InitializeComponent();
        }

        public Outlook._Application OutlookApp
        {
            get
            {
                // The cast relies on SupportedApps limiting the host to Outlook.
                return (Outlook._Application)HostApplication;
            }
        }
        private OutlookItemEventsClass1 ItemsEvents;

        #region Add-in events
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            // The null check and reset make a second shutdown call do nothing.
            if (ItemsEvents != null)
            {
                ItemsEvents.RemoveConnection();
                ItemsEvents = null;
            }
        }

        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            My.MySettingsProperty.Settings.Save();
        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            ItemsEvents.ConnectTo(ADXOlDefaultFolders.olFolderInbox, true);
        }

        private void adxOutlookEvents_ItemSend(object sender, AddinExpress.MSO.ADXOlItemSendEventArgs e)
        {

            bool blnFileTerm;
            Outlook.MailItem adxMailItem;
            polyActivation activation;

            try
            {
                // An item that is not a MailItem fails this cast, and that exception, like any
                // other in this block, reaches the empty catch, so the send goes ahead unchecked.
                adxMailItem = (Outlook.MailItem)e.Item;

                blnFileTerm = false;
                activation = new polyActivation();
                // A result of 0 skips the check, and 1 or 2 run the scan. Any other value matches
                // no case and also lets the send through.
                switch (activation.LicenceIsValid())
                {
                    case 0:
                        return;
                    case 1:
                    case 2:
                        // The body is upper-cased and each built-in term is upper-case, so the
                        // binary InStr compare matches in any case. InStr returns a 1-based
                        // position or 0, so > 0 means the term was found, and each term also needs
                        // its setting turned on.
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "ATTACHED", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermAttached) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "ATTACHMENT", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermAttachment) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "ATTACHING", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermAttaching) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "SEE FILE", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermSeeFile) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "SEE DOCUMENT", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermSeeDocument) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "SEE IMAGE", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermSeeImage) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "SEE ENCLOSED", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermSeeEnclosed) blnFileTerm = true;
                        if (Strings.InStr(adxMailItem.Body.ToUpper(), "INCLUDED HERE", CompareMethod.Binary) > 0 & My.MySettingsProperty.Settings.TermIncludedHere) blnFileTerm = true;
                        if (!string.IsNullOrEmpty(My.MySettingsProperty.Settings.TermUser))
                        {
                            // The user term is upper-cased as well, so it matches in any case like
                            // the built-in terms.
                            if (Strings.InStr(adxMailItem.Body.ToUpper(), My.MySettingsProperty.Settings.TermUser.ToUpper(), CompareMethod.Binary) > 0) blnFileTerm = true;
                        }
                        // Example: with StartingAttachmentCount 0 and a body containing "see
                        // attached", a mail with no attachments triggers the prompt, while one
                        // with a single attachment is sent without it.
                        if (adxMailItem.Attachments.Count <= My.MySettingsProperty.Settings.StartingAttachmentCount && blnFileTerm)
                        {
                            // Yes leaves e.Cancel false and the mail is sent; any other answer
                            // sets it and the send is cancelled.
                            if (Interaction.MsgBox(My.MySettingsProperty.Settings.Warning, MsgBoxStyle.YesNo | MsgBoxStyle.Question) == MsgBoxResult.Yes)
                            {
                            }
                            else
                            {
                                // cancel sending
                                e.Cancel = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        
        public byte[] StrToByteArray(string str)
        {
            // ASCIIEncoding turns each character outside ASCII into '?', so the result always has
            // one byte per character.
            return new System.Text.ASCIIEncoding().GetBytes(str);
        }
    }
}
