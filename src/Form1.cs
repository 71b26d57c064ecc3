/*
 * Copies mail folders from a chosen PST file into one or more new PST files inside a timestamped
 * output folder. It can start a new output file each time a running byte count passes a size
 * limit, and it can drop messages by delivery date or by a text match on one address or subject
 * field. Choosing a source runs LoadFoldersDoWork on a background worker, which fills pstFolders
 * with every folder under the root and ties each entry to a node in the check-box tree. The split
 * action then runs SplitDoWork on another worker, which walks pstFolders, keeps the folders whose
 * nodes are checked, rebuilds each folder path in targetStore through AddFolder and adds each kept
 * message. The fields sourceStore, targetStore, pstFolders, partNumber and activationState carry
 * state between these steps, so a source must be loaded before a split; workers change controls
 * only through Invoke.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.IO;
using System.IO.Compression;
using Microsoft.Win32;
using System.Net;
using System.Management;
using Aspose.Email;
using Aspose.Email.Storage.Pst;
using System.Collections.Generic;
using Aspose.Email.Mapi;
using System.Text;
using System.Xml.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using MRG.Controls.UI;

namespace PSTSplitter
{
    public class Form1 : Form
    {
        /// <summary>
        /// Full path chosen in the open dialog; LoadFoldersDoWork and SplitDoWork do nothing unless
        /// File.Exists is true for it.
        /// </summary>
        private string sourcePstPath;
        /// <summary>
        /// Set by BrowseOutputClick to a newly created timestamped subfolder of the picked folder;
        /// getPSTPath builds every output file path inside it.
        /// </summary>
        private string outputFolder;
        /// <summary>
        /// Lower-cased source file name with three resource substrings removed; getPSTPath uses it
        /// as the base for every output file name.
        /// </summary>
        private string sourceFileName;
        private PersonalStorage unusedStore;
        /// <summary>
        /// The output PST being written. CreatePST replaces this reference, so during a split
        /// ReleaseStore disposes the old store before each new one is created.
        /// </summary>
        private PersonalStorage targetStore;
        /// <summary>
        /// Opened by LoadFoldersDoWork, which disposes the previous one on each reload; SplitDoWork
        /// extracts messages from it.
        /// </summary>
        private PersonalStorage sourceStore;
        public int totalAdded;
        public static int messageCount;
        public static string currentFolder;
        /// <summary>
        /// Flat list built by CollectFolders in pre-order, so each parent comes before its
        /// children; each entry pairs a source folder with its tree node.
        /// </summary>
        private List<PSTFolderInfo> pstFolders;
        /// <summary>
        /// Mirrors splitBySizeCheckBox. getPSTPath uses it to decide whether part numbers are
        /// appended, and SplitDoWork uses it to decide whether rollover runs.
        /// </summary>
        private bool splitBySize;
        /// <summary>
        /// Base name, without the extension resource, of the current output file. getPSTPath sets
        /// it; CreatePST uses it as the store display name and creates no folders when it is empty.
        /// </summary>
        private string outputPstName;
        /// <summary>
        /// Compared with resource 226. With any other value, SplitClick shows a notice and
        /// SplitDoWork copies at most 30 messages per folder.
        /// </summary>
        private string activationState;
        /// <summary>
        /// Number appended to output names when splitting by size. It starts at 0 as an int field
        /// and getPSTPath increments it after each use.
        /// </summary>
        private int partNumber;
        /// <summary>
        /// Split limit in megabytes. The constructor sets 150, SplitClick sets 1, and SplitDoWork
        /// overwrites it with the parsed text box value.
        /// </summary>
        private int splitSize;
        /// <summary>
        /// Appended to the download address base in software_activation.
        /// </summary>
        private string productCode;
        /// <summary>
        /// Subkey path under HKEY_CURRENT_USER where SaveProductInfo writes the product text and
        /// software_activation looks for it.
        /// </summary>
        private string registryKeyName;
        /// <summary>
        /// Static, so it is shared by all instances; the static constructor gives it a first value
        /// and ActivationDoWork replaces it with pd_title.
        /// </summary>
        public static string PdName;
        private string reservedText;
        /// <summary>
        /// Top tree node labelled with the source path. Every folder node is added beneath it, and
        /// its Nodes.Find search locates path nodes that already exist.
        /// </summary>
        private TreeNode rootNode;
        public Lisense licenseInfo;
        /// <summary>
        /// Filled from the parsed product XML in software_activation; it supplies message box
        /// captions, the window title and the menu URLs, and it is passed to EvaluationsDlg.
        /// </summary>
        public Product productDetails;
        private IContainer components;
        private Label sourceLabel;
        private TextBox sourceTextBox;
        private Button browseSourceButton;
        private Button browseOutputButton;
        private TextBox outputTextBox;
        private Label outputLabel;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button splitButton;
        private Button closeButton;
        private Label statusCaptionLabel;
        private Label folderLabel;
        private Label sizeCaptionLabel;
        private System.Windows.Forms.Timer firstTimer;
        private System.Windows.Forms.Timer secondTimer;
        private Label splitSizeLabel;
        private Label infoLabel;
        private GroupBox dateGroupBox;
        private CheckBox dateFilterCheckBox;
        private DateTimePicker toDatePicker;
        private DateTimePicker fromDatePicker;
        private Label fromLabel;
        private Label toLabel;
        private GroupBox fieldGroupBox;
        private CheckBox fieldFilterCheckBox;
        private TextBox filterTextBox;
        private Label fieldLabel;
        private ComboBox fieldComboBox;
        private TreeView folderTreeView;
        private GroupBox sizeGroupBox;
        private CheckBox splitBySizeCheckBox;
        private Label unitLabel;
        private TextBox splitSizeTextBox;
        private Panel loadingPanel;
        private LoadingCircle loadingCircle;
        private Label loadingLabel;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem outputMenuItem;
        private ToolStripMenuItem splitMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem supportMenuItem;
        private Label treeCaptionLabel;
        private GroupBox pathGroupBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Form1()
        {
            // Fields are set before InitializeComponent, so they hold their starting values before
            // any control event can fire.
            pstFolders = new List<PSTFolderInfo>();
            outputPstName = TextResources.Get(0);
            activationState = TextResources.Get(20);
            // 150 is the starting size in megabytes; SplitClick and SplitDoWork replace it before
            // it is used for splitting.
            splitSize = 150;
            productCode = TextResources.Get(32);
            registryKeyName = TextResources.Get(84);
            licenseInfo = new Lisense();
            productDetails = new Product();
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowseSourceClick(object sender, EventArgs e)
        {
            // Filter text comes from resource 138; RestoreDirectory false lets the dialog change
            // the process current directory to the picked folder.
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = TextResources.Get(138);
            openFileDialog.RestoreDirectory = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Kept off until LoadFoldersDoWork finishes building pstFolders and re-enables it,
                // so a split cannot start on a half-built folder list.
                splitButton.Enabled = false;
                sourcePstPath = openFileDialog.FileName;
                var fileName = openFileDialog.SafeFileName;
                // Lower-casing first means the case-sensitive Replace calls below only ever see
                // lower-case text.
                fileName = fileName.ToLower();
                fileName = fileName.Replace(TextResources.Get(190), "");
                fileName = fileName.Replace(TextResources.Get(202), "");
                fileName = fileName.Replace(TextResources.Get(214), "");
                // Stored without the removed substrings; getPSTPath appends resource 190 again
                // when it builds output paths.
                sourceFileName = fileName;
                sourceTextBox.Text = sourcePstPath;
                if (!string.IsNullOrEmpty(sourcePstPath))
                {
                    // The old tree is cleared and a new checked root added before loading, so
                    // nodes from a previous source cannot match the keys searched for this one.
                    folderTreeView.Nodes.Clear();
                    rootNode = folderTreeView.Nodes.Add(sourcePstPath);
                    rootNode.Checked = true;
                    // Folder loading runs on a worker; LoadFoldersDoWork marshals every tree
                    // change back through statusLabel.Invoke.
                    var backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += LoadFoldersDoWork;
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartActivationCheck()
        {
            // The worker only hands the work back through Invoke in ActivationDoWork, so it
            // returns as soon as RunWorkerAsync is called and MainFormLoad goes on to show its
            // dialog.
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += ActivationDoWork;
            backgroundWorker.RunWorkerAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActivationDoWork(object sender, DoWorkEventArgs e)
        {
            MethodInvoker method = null;
            // DoWork runs on a pool thread, so InvokeRequired is true here and this branch
            // marshals the whole check, including software_activation, onto the UI thread with the
            // synchronous Invoke.
            if (InvokeRequired)
            {
                method = (MethodInvoker)(() =>
                {
                    // On success activationState becomes resource 226, which SplitClick and
                    // SplitDoWork treat as activated; otherwise it gets resource 20, the value the
                    // constructor sets.
                    if (software_activation())
                    {
                        try
                        {
                            PdName = productDetails.pd_title;
                            activationState = TextResources.Get(226);
                            // Window title is the product title, a separator resource, then the
                            // version read from the product XML.
                            Text = PdName + TextResources.Get(238) +
                                   productDetails.pd_version;
                        }
                        catch (Exception ex)
                        {
                            // A failure while setting the title is shown with the product title as
                            // caption, and the rest of the branch is skipped.
                            MessageBox.Show(ex.Message, productDetails.pd_title);
                        }
                    }
                    else
                    {
                        try
                        {
                            activationState = TextResources.Get(20);
                            PdName = productDetails.pd_title;
                            Text = PdName + TextResources.Get(11942) +
                                   productDetails.pd_version;
                        }
                        catch (Exception ex2)
                        {
                            MessageBox.Show(ex2.Message, productDetails.pd_title);
                        }
                    }
                });
                Invoke(method);
                return;
            }

            // Reached only when the handler already runs on the UI thread; the branches mirror the
            // ones above.
            if (software_activation())
            {
                try
                {
                    activationState = TextResources.Get(226);
                    PdName = productDetails.pd_title;
                    Text = PdName + TextResources.Get(238) + productDetails.pd_version;
                }
                catch (Exception ex3)
                {
                    MessageBox.Show(ex3.Message, productDetails.pd_title);
                }
            }
            else
            {
                try
                {
                    activationState = TextResources.Get(20);
                    PdName = productDetails.pd_title;
                    Text = PdName + TextResources.Get(276) + productDetails.pd_version;
                }
                catch (Exception ex4)
                {
                    MessageBox.Show(ex4.Message, productDetails.pd_title);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProductInfo(string Data)
        {
            // CreateSubKey opens the key or creates it, so the first save also creates the key
            // that software_activation later opens.
            var name = registryKeyName;
            var registryKey = Registry.CurrentUser.CreateSubKey(name);
            // The value name, resource 314, is the same name software_activation matches when it
            // reads the text back.
            registryKey.SetValue(TextResources.Get(314), Data,
                RegistryValueKind.String);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool software_activation()
        {
            // Loads product details as XML text, first from the registry and otherwise by download
            // or from built-in resource text, saves what it fetched, then parses it into
            // productDetails. It returns false on every path.
            var text = "";
            var managementObjectSearcher =
                new ManagementObjectSearcher(TextResources.Get(340));
            foreach (var managementObject in managementObjectSearcher.Get())
            {
                var text2 = ((ManagementObject)managementObject)[TextResources.Get(402)].ToString();
            }

            var name = registryKeyName;
            // OpenSubKey returns null when the key does not exist yet, which selects the first-run
            // branch below.
            var registryKey = Registry.CurrentUser.OpenSubKey(name);
            object value;
            if (registryKey == null)
            {
                {
                    // Nothing has set text by this point, so this block always runs in the
                    // first-run branch.
                    if (text == "")
                    {
                        // Request address is the resource base followed by productCode.
                        var requestUriString =
                            TextResources.Get(430) + productCode;
                        byte[] array = null;
                        // Any download failure is swallowed and leaves array null, which selects
                        // the built-in text below.
                        try
                        {
                            using (var webClient = new WebClient())
                            {
                                array = webClient.DownloadData(requestUriString);
                            }
                        }
                        catch
                        {
                        }

                        if (array != null)
                        {
                            // Downloaded bytes are decoded with the encoding whose name is
                            // resource 528.
                            text = Encoding.GetEncoding(
                                TextResources.Get(528)).GetString(array);
                        }
                        else
                        {
                            // Built-in product text assembled from sixteen resource pieces in
                            // order.
                            text = TextResources.Get(556);
                            text += TextResources.Get(654);
                            text += TextResources.Get(678);
                            text += TextResources.Get(824);
                            text += TextResources.Get(896);
                            text += TextResources.Get(996);
                            text += TextResources.Get(1094);
                            text += TextResources.Get(1154);
                            text += TextResources.Get(1306);
                            text += TextResources.Get(1388);
                            text += TextResources.Get(1482);
                            text += TextResources.Get(1644);
                            text += TextResources.Get(1786);
                            text += TextResources.Get(1922);
                            text += TextResources.Get(2070);
                            text += TextResources.Get(2240);
                        }

                        // Saving even the built-in text means the next start finds a value in the
                        // registry and skips the download.
                        SaveProductInfo(text);
                    }

                    if (text != "")
                    {
                        try
                        {
                            // Parse throws on malformed text; the empty catch then leaves
                            // productDetails fields as they were.
                            var xDocument = XDocument.Parse(text);
                            if (xDocument != null)
                            {
                                // Elements on an XDocument returns only its single root element
                                // when the name matches, so this loop body runs at most once.
                                foreach (var xelement in xDocument.Elements(TextResources.Get(2264)))
                                {
                                    // Element returns null when a child is missing and reading
                                    // Value then throws; the catch ends the parse, so the fields
                                    // after the first missing child stay unset.
                                    productDetails.pd_title =
                                        xelement.Element(TextResources.Get(2282)).Value
                                            .ToString();
                                    productDetails.pd_version =
                                        xelement.Element(TextResources.Get(2302)).Value
                                            .ToString();
                                    productDetails.pd_buyurl =
                                        xelement.Element(TextResources.Get(2326)).Value
                                            .ToString();
                                    productDetails.pd_sales =
                                        xelement.Element(TextResources.Get(2348)).Value
                                            .ToString();
                                    productDetails.pd_support =
                                        xelement.Element(TextResources.Get(2368)).Value
                                            .ToString();
                                    productDetails.pd_helpurl =
                                        xelement.Element(TextResources.Get(2392)).Value
                                            .ToString();
                                    productDetails.pd_support_url =
                                        xelement.Element(TextResources.Get(2416)).Value
                                            .ToString();
                                    productDetails.pd_about_url =
                                        xelement.Element(TextResources.Get(2448)).Value
                                            .ToString();
                                    productDetails.pd_contact_url =
                                        xelement.Element(TextResources.Get(2476)).Value
                                            .ToString();
                                    productDetails.pd_demo_url =
                                        xelement.Element(TextResources.Get(2508)).Value
                                            .ToString();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // The first-run branch ends here, after parsing, without reading the registry
                    // value names below.
                    return false;
                }
            }

            // Each value name is checked; only the one equal to resource 314 supplies text. If
            // none matches, text stays empty and the download below runs.
            var valueNames = registryKey.GetValueNames();
            foreach (var text3 in valueNames)
            {
                value = registryKey.GetValue(text3);
                if (text3 == TextResources.Get(314))
                {
                    text = value.ToString();
                }
            }

            // An empty stored value is treated the same as a missing one, so the text is fetched
            // and saved again.
            if (text == "")
            {
                var requestUriString = TextResources.Get(430) + productCode;
                byte[] array2 = null;
                try
                {
                    using (var webClient = new WebClient())
                    {
                        array2 = webClient.DownloadData(requestUriString);
                    }
                }
                catch
                {
                }

                if (array2 != null)
                {
                    text = Encoding
                        .GetEncoding(TextResources.Get(528)).GetString(array2);
                }
                else
                {
                    text = TextResources.Get(556);
                    text += TextResources.Get(654);
                    text += TextResources.Get(2534);
                    text += TextResources.Get(824);
                    text += TextResources.Get(896);
                    text += TextResources.Get(2686);
                    text += TextResources.Get(1094);
                    text += TextResources.Get(1154);
                    text += TextResources.Get(1306);
                    text += TextResources.Get(1388);
                    text += TextResources.Get(1482);
                    text += TextResources.Get(1644);
                    text += TextResources.Get(1786);
                    text += TextResources.Get(1922);
                    text += TextResources.Get(2070);
                    text += TextResources.Get(2240);
                }

                // Overwrites the stored value with the fetched or built-in text.
                SaveProductInfo(text);
            }

            // Same field-by-field parse as the first-run branch, with the same behaviour on a
            // missing child element.
            if (text != "")
            {
                try
                {
                    var xDocument2 = XDocument.Parse(text);
                    if (xDocument2 != null)
                    {
                        foreach (var xelement2 in xDocument2.Elements(TextResources.Get(
                            2264)))
                        {
                            productDetails.pd_title =
                                xelement2.Element(TextResources.Get(2282)).Value
                                    .ToString();
                            productDetails.pd_version =
                                xelement2.Element(TextResources.Get(2302)).Value
                                    .ToString();
                            productDetails.pd_buyurl =
                                xelement2.Element(TextResources.Get(2326)).Value
                                    .ToString();
                            productDetails.pd_sales =
                                xelement2.Element(TextResources.Get(2348)).Value
                                    .ToString();
                            productDetails.pd_support =
                                xelement2.Element(TextResources.Get(2368)).Value
                                    .ToString();
                            productDetails.pd_helpurl =
                                xelement2.Element(TextResources.Get(2392)).Value
                                    .ToString();
                            productDetails.pd_support_url =
                                xelement2.Element(TextResources.Get(2416)).Value
                                    .ToString();
                            productDetails.pd_about_url =
                                xelement2.Element(TextResources.Get(2448)).Value
                                    .ToString();
                            productDetails.pd_contact_url =
                                xelement2.Element(TextResources.Get(2476)).Value
                                    .ToString();
                            productDetails.pd_demo_url =
                                xelement2.Element(TextResources.Get(2508)).Value
                                    .ToString();
                        }
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ComputeMd5Hash(string strToEncrypt)
        {
            // Hashes the string's bytes in Encoding.Default and appends each byte formatted with
            // resource 2790; MD5 always yields 16 bytes, so sixteen formatted pieces are joined.
            var mD = MD5.Create();
            var array = mD.ComputeHash(Encoding.Default.GetBytes(strToEncrypt));
            var stringBuilder = new StringBuilder();
            for (var i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(TextResources.Get(2790)));
            }

            return stringBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowseOutputClick(object sender, EventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Each pick creates a new subfolder named from the current time under the chosen
                // path.
                outputFolder = folderBrowserDialog.SelectedPath;
                // DateTime.Now.ToString uses the current culture's format; the Replace calls strip
                // or swap several resource substrings so the text can be used in a folder name.
                var timestamp = DateTime.Now.ToString();
                timestamp = timestamp.Replace(TextResources.Get(2798), "");
                timestamp = timestamp.Replace(TextResources.Get(2804), "");
                timestamp = timestamp.Replace(TextResources.Get(2810), "");
                timestamp = timestamp.Replace(TextResources.Get(2816),
                    TextResources.Get(2822));
                timestamp = timestamp.Replace(TextResources.Get(2828),
                    TextResources.Get(2822));
                // Final folder is the picked path, resource 2834, the cleaned timestamp and
                // resource 2810, the same resource getPSTPath puts between folder and file name.
                outputFolder = outputFolder + TextResources.Get(2834) + timestamp +
                           TextResources.Get(2810);
                // CreateDirectory also creates any missing parents and does nothing if the folder
                // already exists.
                Directory.CreateDirectory(outputFolder);
                outputTextBox.Text = outputFolder;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitClick(object sender, EventArgs e)
        {
            try
            {
                // SplitDoWork replaces this with the text box value; if parsing fails there,
                // splitSize keeps this 1 while the kilobyte limit stays 0 and no rollover happens.
                splitSize = 1;
                // Source and output must both be chosen; each missing one shows its own message
                // and no worker starts.
                if (string.IsNullOrEmpty(sourcePstPath))
                {
                    MessageBox.Show(TextResources.Get(2856));
                }
                else
                {
                    if (string.IsNullOrEmpty(outputFolder))
                    {
                        MessageBox.Show(TextResources.Get(2920));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(sourcePstPath))
                        {
                            // Without activation only a notice is shown; the split still starts
                            // and SplitDoWork applies the 30-message limit per folder.
                            if (activationState != TextResources.Get(226))
                            {
                                MessageBox.Show(
                                    TextResources.Get(2984), productDetails.pd_title);
                            }

                            // The split runs on a worker so the form keeps pumping messages;
                            // SplitDoWork disables the inputs itself.
                            var backgroundWorker = new BackgroundWorker();
                            backgroundWorker.DoWork += SplitDoWork;
                            backgroundWorker.RunWorkerAsync();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPSTPath()
        {
            // Builds the next output path. With size splitting, a source named archive and
            // partNumber 0 gives archive + resource 3182 + 0 + resource 3188, and partNumber
            // becomes 1 for the next call.
            if (splitBySize)
            {
                outputPstName = sourceFileName;
                // Two more resource substrings are removed from the stored name before the part
                // suffix is added.
                outputPstName = outputPstName.Replace(TextResources.Get(202),
                    "");
                outputPstName =
                    outputPstName.Replace(TextResources.Get(3170), "");
                outputPstName = outputPstName + TextResources.Get(3182) +
                            partNumber.ToString() +
                            TextResources.Get(3188);
                partNumber++;
            }
            else
            {
                // Without size splitting every call returns the same base name, so uniqueness
                // rests on the timestamp check below.
                outputPstName = sourceFileName;
            }

            // Path is outputFolder, resource 2810, the name and resource 190.
            var path = outputFolder + TextResources.Get(2810) +
                       outputPstName + TextResources.Get(190);
            // When that file already exists, a cleaned timestamp is inserted between the name and
            // resource 190; outputPstName itself keeps the name without it.
            if (File.Exists(path))
            {
                string timestamp = DateTime.Now.ToString();
                timestamp = timestamp.Replace(TextResources.Get(2798), "");
                timestamp = timestamp.Replace(TextResources.Get(2810), "");
                timestamp = timestamp.Replace(TextResources.Get(2816), "");
                timestamp = timestamp.Replace(TextResources.Get(3194), "");
                path = outputFolder + TextResources.Get(2810) + outputPstName +
                       timestamp + TextResources.Get(190);
            }

            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatePST(string path)
        {
            // A new file is created in the Unicode PST format; an existing path is opened instead.
            if (!File.Exists(path))
            {
                targetStore = PersonalStorage.Create(path, FileFormatVersion.Unicode);
            }
            else
            {
                targetStore = PersonalStorage.FromFile(path, true);
            }

            // With a name set, the store's display name is changed and seven predefined folders
            // are created. They share one try, so the first call that throws skips the rest
            // without any message.
            if (outputPstName != "")
            {
                targetStore.Store.ChangeDisplayName(outputPstName);
                try
                {
                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3200),
                        StandardIpmFolder.Contacts);

                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3220),
                        StandardIpmFolder.Journal);

                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3240),
                        StandardIpmFolder.Notes);

                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3258),
                        StandardIpmFolder.Inbox);

                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3272),
                        StandardIpmFolder.DeletedItems);

                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3288),
                        StandardIpmFolder.Drafts);

                    targetStore.CreatePredefinedFolder(
                        TextResources.Get(3312),
                        StandardIpmFolder.SentItems);
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FolderInfo AddFolder(string folderPath, string FolderType)
        {
            // Rebuilds a backslash-separated source path under the target root. It reuses a
            // subfolder whose display name equals the segment and creates the missing ones; the
            // deepest folder reached is returned.
            var segments = folderPath.Split('\\');
            // Pairs of container class values are folded into one class value each; any other
            // value passes through unchanged.
            if (FolderType == TextResources.Get(3328) ||
                FolderType == TextResources.Get(3354))
            {
                FolderType = TextResources.Get(3374);
            }
            else if (FolderType == TextResources.Get(3408) ||
                     FolderType == TextResources.Get(3428))
            {
                FolderType = TextResources.Get(3446);
            }
            else if (FolderType == TextResources.Get(3474) ||
                     FolderType == TextResources.Get(3486))
            {
                FolderType = TextResources.Get(3498);
            }
            else if (FolderType == TextResources.Get(3518) ||
                     FolderType == TextResources.Get(3532))
            {
                FolderType = TextResources.Get(3544);
            }
            else if (FolderType == TextResources.Get(3576) ||
                     FolderType == TextResources.Get(3594))
            {
                FolderType = TextResources.Get(3612);
            }


            // Walk starts at the target root; each found or created folder becomes the parent for
            // the next segment.
            var folder = targetStore.RootFolder;
            foreach (var segment in segments)
            {
                if (targetStore != null)
                {
                    try
                    {
                        // Every child is compared and the loop does not stop at a match, so when
                        // two children share a name the last one wins.
                        var subFolders = folder.EnumerateFolders();
                        var found = false;
                        foreach (var subFolder in subFolders)
                        {
                            if (subFolder.DisplayName == segment)
                            {
                                found = true;
                                folder = subFolder;
                            }
                        }

                        // When FolderType is empty, it is chosen from the first missing segment's
                        // name. Once set, the same class is used for every later missing segment,
                        // so for a path A\B where neither exists, both get the class inferred from
                        // A.
                        if (!found)
                        {
                            if (FolderType == "")
                            {
                                if (segment == TextResources.Get(3258))
                                {
                                    FolderType = TextResources.Get(3638);
                                }
                                else if (segment == TextResources.Get(3220))
                                {
                                    FolderType = TextResources.Get(3612);
                                }
                                else if (segment == TextResources.Get(3200))
                                {
                                    FolderType = TextResources.Get(3374);
                                }
                                else if (segment == TextResources.Get(3240))
                                {
                                    FolderType = TextResources.Get(3446);
                                }
                                else if (segment == TextResources.Get(3518))
                                {
                                    FolderType = TextResources.Get(3544);
                                }
                                else if (segment == TextResources.Get(3658))
                                {
                                    FolderType = TextResources.Get(3498);
                                }
                                else
                                {
                                    // Names that match none of the checks get resource 3638, the
                                    // same class as the first name checked.
                                    FolderType = TextResources.Get(3638);
                                }
                            }

                            // AddSubFolder returns the new folder, which becomes the parent of the
                            // next segment.
                            folder = folder.AddSubFolder(segment, FolderType);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return folder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFoldersDoWork(object sender, DoWorkEventArgs e)
        {
            // Opens the source PST, lists all its folders, builds one checked tree node per folder
            // path and finally enables the split button.
            if (File.Exists(sourcePstPath))
            {
                // Any previously opened source is disposed before the new one replaces it.
                if (sourceStore != null)
                {
                    sourceStore.Dispose();
                }

                sourceStore = PersonalStorage.FromFile(sourcePstPath);
                if (sourceStore != null)
                {
                    // Cleared so a reload does not keep entries that point at the disposed store.
                    pstFolders.Clear();
                    CollectFolders(sourceStore);
                    // Same separator that AddFolder splits on, so tree keys and target folder
                    // paths use the same segments.
                    var pathSeparator = '\\';
                    foreach (var pstFolder in pstFolders)
                    {
                        var folderInfo = pstFolder.folderInfo;
                        // On the worker thread this is true, and Invoke is synchronous, so each
                        // folder's nodes exist before the next folder is handled.
                        if (statusLabel.InvokeRequired)
                        {
                            statusLabel.Invoke((MethodInvoker)(() =>
                            {
                                TreeNode node = null;
                                // Keys grow one segment at a time with a trailing separator; a
                                // full path A\B gives the keys A\ and then A\B\.
                                var path = folderInfo.RetrieveFullPath();
                                var key = string.Empty;
                                foreach (var part in path.Split(pathSeparator))
                                {
                                    key = key + part + pathSeparator;
                                    // A key equal to resource 2810 gets no node, so that segment
                                    // adds no tree level.
                                    if (key != TextResources.Get(2810))
                                    {
                                        // Find with searchAllChildren true matches the key against
                                        // node names anywhere under rootNode.
                                        var found = rootNode.Nodes.Find(key, true);
                                        // pstFolder.treeNode ends at the node of the full
                                        // path. A folder whose full path already matched an
                                        // existing node, such as a sibling of the same name,
                                        // shares that node.
                                        if (found.Length == 0)
                                        {
                                            if (node == null)
                                            {
                                                // With no parent node yet on this path, the new
                                                // level goes directly under rootNode.
                                                node = rootNode.Nodes.Add(key, part);
                                                node.Checked = true;
                                                pstFolder.treeNode = node;
                                            }
                                            else
                                            {
                                                node = node.Nodes.Add(key, part);
                                                node.Checked = true;
                                                pstFolder.treeNode = node;
                                            }
                                        }
                                        else
                                        {
                                            node = found[0];
                                            pstFolder.treeNode = node;
                                        }
                                    }
                                }

                                // The tree is expanded again after each folder, so every new node
                                // is visible.
                                rootNode.ExpandAll();
                            }));
                        }
                        else
                        {
                            // Same node building as the Invoke branch, for a caller already on the
                            // UI thread.
                            TreeNode node = null;
                            var path = folderInfo.RetrieveFullPath();
                            var key = string.Empty;
                            foreach (var part in path.Split(pathSeparator))
                            {
                                key = key + part + pathSeparator;
                                if (key != TextResources.Get(2810))
                                {
                                    var found = rootNode.Nodes.Find(key, true);
                                    if (found.Length == 0)
                                    {
                                        if (node == null)
                                        {
                                            node = rootNode.Nodes.Add(key, part);
                                            node.Checked = true;
                                            pstFolder.treeNode = node;
                                        }
                                        else
                                        {
                                            node = node.Nodes.Add(key, part);
                                            node.Checked = true;
                                            pstFolder.treeNode = node;
                                        }
                                    }
                                    else
                                    {
                                        node = found[0];
                                        pstFolder.treeNode = node;
                                    }
                                }
                            }

                            rootNode.ExpandAll();
                        }
                    }
                }

                // After every folder has a node, the root is selected and splitting is allowed.
                if (statusLabel.InvokeRequired)
                {
                    statusLabel.Invoke((MethodInvoker)(() =>
                    {
                        folderTreeView.SelectedNode = rootNode;
                        splitButton.Enabled = true;
                    }));
                }
                else
                {
                    folderTreeView.SelectedNode = rootNode;
                    splitButton.Enabled = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateTree(TreeView treeView, IEnumerable<string> paths, char pathSeparator)
        {
            // Builds unchecked nodes from path strings with the same accumulated-key lookup that
            // LoadFoldersDoWork uses.
            TreeNode treeNode = null;
            foreach (var text in paths)
            {
                var text2 = string.Empty;
                foreach (var text3 in text.Split(pathSeparator))
                {
                    text2 = text2 + text3 + pathSeparator;
                    var array = treeView.Nodes.Find(text2, true);
                    if (array.Length == 0)
                    {
                        if (treeNode == null)
                        {
                            treeNode = treeView.Nodes.Add(text2, text3);
                        }
                        else
                        {
                            treeNode = treeNode.Nodes.Add(text2, text3);
                        }
                    }
                    else
                    {
                        treeNode = array[0];
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitDoWork(object sender, DoWorkEventArgs e)
        {
            // Stays 0 unless the text box parses, and size rollover only runs when it is above 0.
            long splitSizeKilobytes = 0L;
            if (File.Exists(sourcePstPath))
            {
                // The mail library license is applied before any output store is created.
                ApplyMailLicense();
                try
                {
                    // Inputs are disabled and the busy indicator shown before copying starts; from
                    // the worker this runs through the synchronous Invoke.
                    if (statusLabel.InvokeRequired)
                    {
                        statusLabel.Invoke((MethodInvoker)(() =>
                        {
                            splitSizeTextBox.Enabled = false;
                            dateGroupBox.Enabled = false;
                            fieldGroupBox.Enabled = false;
                            sizeGroupBox.Enabled = false;
                            pathGroupBox.Enabled = false;
                            dateFilterCheckBox.Enabled = false;
                            fieldFilterCheckBox.Enabled = false;
                            splitBySizeCheckBox.Enabled = false;
                            folderTreeView.Enabled = false;
                            loadingPanel.Visible = true;
                            loadingCircle.Active = true;
                            progressBar.Style = ProgressBarStyle.Marquee;
                            splitButton.Enabled = false;
                            // Convert.ToInt32 throws on text that is not a number. The surrounding
                            // catch swallows that, which leaves splitSizeKilobytes at 0, and size
                            // splitting is then skipped because it requires splitSizeKilobytes > 0.
                            splitSize = Convert.ToInt32(splitSizeTextBox.Text);
                            // splitSizeKilobytes is megabytes × 1024. For example, 150 gives 153600.
                            splitSizeKilobytes = splitSize*1024;
                        }));
                    }
                    else
                    {
                        // UI-thread copy of the setup above; here the conversion runs before the
                        // split button is disabled, so a parse failure leaves that button and the
                        // size box enabled.
                        dateGroupBox.Enabled = false;
                        fieldGroupBox.Enabled = false;
                        sizeGroupBox.Enabled = false;
                        pathGroupBox.Enabled = false;
                        dateFilterCheckBox.Enabled = false;
                        fieldFilterCheckBox.Enabled = false;
                        splitBySizeCheckBox.Enabled = false;
                        folderTreeView.Enabled = false;
                        loadingPanel.Visible = true;
                        loadingCircle.Active = true;
                        progressBar.Style = ProgressBarStyle.Marquee;
                        splitSize = Convert.ToInt32(splitSizeTextBox.Text);
                        splitButton.Enabled = false;
                        splitSizeTextBox.Enabled = false;
                        splitSizeKilobytes = splitSize*1024;
                    }
                }
                catch (Exception)
                {
                }

                // A null source means no folder list was loaded, so nothing is copied and the
                // controls are not restored.
                if (sourceStore != null)
                {
                    try
                    {
                        // First output file; with size splitting this call uses partNumber and
                        // advances it.
                        var pstPath = getPSTPath();
                        CreatePST(pstPath);
                        // Counts message bytes added to the current output file and starts again
                        // at each rollover.
                        long partBytes = 0;
                        // Pre-order list, so a parent is handled before its children; AddFolder
                        // creates any missing parent levels anyway.
                        foreach (var pstFolder in pstFolders)
                        {
                            var sourceFolder = pstFolder.folderInfo;
                            // treeNode is the node that LoadFoldersDoWork found or created for this
                            // folder's path. The check box on that node decides whether the folder
                            // is copied.
                            if (pstFolder.treeNode.Checked)
                            {
                                // Only checked folders are copied, but AddFolder still creates
                                // their unchecked parent levels as empty folders in the output.
                                var targetFolder = AddFolder(
                                    sourceFolder.RetrieveFullPath(),
                                    sourceFolder.ContainerClass);
                                try
                                {
                                    if (statusLabel.InvokeRequired)
                                    {
                                        statusLabel.Invoke((MethodInvoker)(() =>
                                        {
                                            folderLabel.Text = string.Format(
                                                TextResources.Get(14682),
                                                sourceFolder.RetrieveFullPath());
                                            progressBar.Style = ProgressBarStyle.Marquee;
                                        }));
                                    }
                                    else
                                    {
                                        folderLabel.Text = string.Format(
                                            TextResources.Get(3672),
                                            sourceFolder.RetrieveFullPath());

                                        progressBar.Style = ProgressBarStyle.Marquee;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // All message entries of the folder are read up front; counter is
                                // their count, used in the status text.
                                var contents = sourceFolder.GetContents(true);
                                var counter = contents.Count;
                                var processedCount = 0;
                                try
                                {
                                    if (statusLabel.InvokeRequired)
                                    {
                                        statusLabel.Invoke((MethodInvoker)(() =>
                                        {
                                            folderLabel.Text = string.Format(
                                                TextResources.Get(3744),
                                                counter,
                                                sourceFolder.RetrieveFullPath());

                                            splitSizeLabel.Text = string.Format(
                                                TextResources.Get(3798),
                                                splitSizeKilobytes);
                                        }));
                                    }
                                    else
                                    {
                                        folderLabel.Text = string.Format(
                                            TextResources.Get(3744),
                                            counter,
                                            sourceFolder.RetrieveFullPath());

                                        splitSizeLabel.Text = string.Format(
                                            TextResources.Get(3798),
                                            splitSizeKilobytes);
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                processedCount = 0;
                                foreach (MessageInfo messageInfo in contents)
                                {
                                    // processedCount goes 0 through 29 before this breaks, so
                                    // without activation at most 30 messages per folder are
                                    // handled. Skipped messages count too.
                                    if (activationState != TextResources.Get(226) &&
                                        processedCount > 29)
                                    {
                                        break;
                                    }

                                    // Size is read from the source entry's PR_MESSAGE_SIZE
                                    // property, not measured in the output file.
                                    var messageSize = messageInfo.Properties[MapiPropertyTag.PR_MESSAGE_SIZE].GetLong();
                                    // Each message is extracted even when a filter below later
                                    // drops it.
                                    var message = sourceStore.ExtractMessage(messageInfo);
                                    // Rollover check. partBytes holds bytes added since the
                                    // current output file was opened. partBytes/1024 gives
                                    // kilobytes, and that is compared with splitSizeKilobytes
                                    // (megabytes × 1024). With the default of 150, a new file
                                    // starts once 153,600 KB (157,286,400 bytes) have been counted.
                                    if (splitBySize && splitSizeKilobytes > 0L)
                                    {
                                        partBytes += messageSize;
                                        if (partBytes > 0L)
                                        {
                                            var partKilobytes = partBytes/1024L;
                                            // The check runs before this message is added. The
                                            // message that crosses the limit therefore goes into
                                            // the new file, and partBytes starts again at its
                                            // size, so its bytes count for that file.
                                            if (partKilobytes >= splitSizeKilobytes)
                                            {
                                                // Order matters: getPSTPath takes the next part
                                                // number first, ReleaseStore disposes the current
                                                // file before CreatePST overwrites targetStore, and
                                                // AddFolder then rebuilds this folder's path in the
                                                // new file.
                                                pstPath = getPSTPath();
                                                ReleaseStore();
                                                CreatePST(pstPath);
                                                targetFolder = AddFolder(
                                                    sourceFolder.RetrieveFullPath(),
                                                    sourceFolder.ContainerClass);

                                                partBytes = messageSize;
                                            }
                                        }
                                    }

                                    // skip set to true drops this message. Every enabled
                                    // filter can only set it; none clears it, except that the date
                                    // check itself writes false when the message is in range.
                                    var skip = false;
                                    if (dateFilterCheckBox.Checked)
                                    {
                                        // Delivery time must lie strictly between the two picker
                                        // values, which include their time of day.
                                        if (IsWithinRange(message.DeliveryTime,
                                            fromDatePicker.Value, toDatePicker.Value))
                                        {
                                            skip = false;
                                        }
                                        else
                                        {
                                            skip = true;
                                        }
                                    }

                                    if (fieldFilterCheckBox.Checked)
                                    {
                                        // The field filter matches a case-insensitive substring.
                                        // The sender, and the recipients of each kind, are joined
                                        // into one string with separators, so the text can match
                                        // across a name and an address. An empty filter text
                                        // disables this filter even when the box is checked.
                                        var field = fieldComboBox.Text;
                                        var filterText = filterTextBox.Text;
                                        var toText = "";
                                        var ccText = "";
                                        var bccText = "";
                                        var subjectText = "";
                                        var senderText = "";
                                        try
                                        {
                                            // Sender name and address are joined with resources
                                            // 3842 and 3848 around the address, the same wrapping
                                            // used for each recipient.
                                            senderText = message.SenderName + TextResources.Get(3842) +
                                                    message.SenderEmailAddress + TextResources.Get(3848);
                                            foreach (var mapiRecipient in message.Recipients)
                                            {
                                                if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_TO)
                                                {
                                                    toText = toText + mapiRecipient.DisplayName + TextResources.Get(3842) +
                                                            mapiRecipient.EmailAddress + TextResources.Get(3848);
                                                }

                                                if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_CC)
                                                {
                                                    ccText = ccText + mapiRecipient.DisplayName + TextResources.Get(3842) +
                                                            mapiRecipient.EmailAddress + TextResources.Get(3848);
                                                }

                                                if (mapiRecipient.RecipientType == MapiRecipientType.MAPI_BCC)
                                                {
                                                    bccText = bccText + mapiRecipient.DisplayName + TextResources.Get(3842) +
                                                            mapiRecipient.EmailAddress + TextResources.Get(3848);
                                                }
                                            }

                                            // A null subject becomes empty text, so matching on
                                            // subject then drops the message.
                                            subjectText = message.Subject ?? "";
                                        }
                                        catch
                                        {
                                        }

                                        if (!string.IsNullOrEmpty(filterText))
                                        {
                                            // The combo box text is compared with five resource
                                            // values; text matching none of them applies no field
                                            // filter.
                                            if (field == TextResources.Get(3856))
                                            {
                                                if (!senderText.ToLower().Contains(filterText.ToLower()))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (field == TextResources.Get(3868))
                                            {
                                                if (!toText.ToLower().Contains(filterText.ToLower()))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (field == TextResources.Get(3876))
                                            {
                                                if (!bccText.ToLower().Contains(filterText.ToLower()))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (field == TextResources.Get(3886))
                                            {
                                                if (!ccText.ToLower().Contains(filterText.ToLower()))
                                                {
                                                    skip = true;
                                                }
                                            }
                                            else if (field == TextResources.Get(3894))
                                            {
                                                if (!subjectText.ToLower().Contains(filterText.ToLower()))
                                                {
                                                    skip = true;
                                                }
                                            }
                                        }
                                    }

                                    if (!skip)
                                    {
                                        // targetFolder is the folder in the current output file;
                                        // after a rollover it points into the new file.
                                        targetFolder.AddMessage(message);
                                    }

                                    try
                                    {
                                        if (statusLabel.InvokeRequired)
                                        {
                                            // The count shown is taken before the increment below,
                                            // so the first message shows 0 of counter.
                                            statusLabel.Invoke((MethodInvoker)(() =>
                                            {
                                                if (message.Subject != null)
                                                {
                                                    statusLabel.Text = string.Format(
                                                        TextResources.Get(3912),
                                                        processedCount, counter,
                                                        message.Subject);
                                                }
                                            }));
                                        }
                                        else if (message.Subject != null)
                                        {
                                            statusLabel.Text = string.Format(
                                                TextResources.Get(3912),
                                                processedCount, counter,
                                                message.Subject);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // Incremented for every message, added or dropped, so it
                                    // drives both the status text and the 30-message limit.
                                    processedCount++;
                                }

                                try
                                {
                                    if (statusLabel.InvokeRequired)
                                    {
                                        // Runs after each folder's messages are done.
                                        statusLabel.Invoke((MethodInvoker)(() => progressBar.Style = ProgressBarStyle.Marquee));
                                    }
                                    else
                                    {
                                        progressBar.Style = ProgressBarStyle.Marquee;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // The last output file is disposed once every folder has been handled.
                        ReleaseStore();
                    }
                    catch (Exception ex)
                    {
                        // Any exception during copying ends the run: the current output is
                        // disposed and the message is shown, while files already written stay in
                        // the output folder.
                        ReleaseStore();
                        MessageBox.Show(ex.Message);
                    }

                    try
                    {
                        // Inputs are turned back on and the busy indicator hidden whether copying
                        // ended normally or by exception.
                        if (statusLabel.InvokeRequired)
                        {
                            statusLabel.Invoke((MethodInvoker)(() =>
                            {
                                dateGroupBox.Enabled = true;
                                fieldGroupBox.Enabled = true;
                                sizeGroupBox.Enabled = true;
                                pathGroupBox.Enabled = true;
                                dateFilterCheckBox.Enabled = true;
                                fieldFilterCheckBox.Enabled = true;
                                splitBySizeCheckBox.Enabled = true;
                                folderTreeView.Enabled = true;
                                loadingPanel.Visible = false;
                                loadingCircle.Active = false;
                                progressBar.Style = ProgressBarStyle.Blocks;
                                splitButton.Enabled = true;
                                splitSizeTextBox.Enabled = true;
                                statusLabel.Text = TextResources.Get(3976);
                                // Opens the output folder in Explorer when the run finishes. It
                                // runs last, so a failure to open it leaves the controls set back.
                                Process.Start(outputFolder);
                            }));
                        }
                        else
                        {
                            dateGroupBox.Enabled = true;
                            fieldGroupBox.Enabled = true;
                            sizeGroupBox.Enabled = true;
                            pathGroupBox.Enabled = true;
                            dateFilterCheckBox.Enabled = true;
                            fieldFilterCheckBox.Enabled = true;
                            splitBySizeCheckBox.Enabled = true;
                            folderTreeView.Enabled = true;
                            loadingPanel.Visible = false;
                            loadingCircle.Active = false;
                            progressBar.Style = ProgressBarStyle.Blocks;
                            // Only this UI-thread branch sets the progress value back to 0.
                            progressBar.Value = 0;
                            splitButton.Enabled = true;
                            splitSizeTextBox.Enabled = true;
                            statusLabel.Text = TextResources.Get(3976);
                            Process.Start(outputFolder);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseStore()
        {
            try
            {
                // Any exception from Dispose, including the one from a null targetStore, is
                // swallowed.
                targetStore.Dispose();
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsWithinRange(DateTime checkedDay, DateTime fromDay, DateTime toDay)
        {
            // Both ends are exclusive: from 1 Jan 00:00 to 31 Jan 00:00 excludes a message at
            // exactly 1 Jan 00:00 and one on 31 Jan at 09:00.
            return fromDay < checkedDay && checkedDay < toDay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectFolders(PersonalStorage personalStorage)
        {
            // The root itself is not listed; each top-level folder is added and then its whole
            // subtree, giving pre-order.
            var subFolders = personalStorage.RootFolder.GetSubFolders();
            foreach (var folder in subFolders)
            {
                try
                {
                    // Each try covers one top-level folder, so a failure skips only that folder
                    // and what remains of its subtree.
                    var item = new PSTFolderInfo
                    {
                        folderInfo = folder
                    };
                    pstFolders.Add(item);
                    CollectSubFolders(folder);
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectSubFolders(FolderInfo folderInfo)
        {
            try
            {
                // Recursion depth equals folder nesting depth; a failure listing one folder's
                // children ends that folder's listing and nothing else.
                var subFolders = folderInfo.GetSubFolders();
                foreach (var subFolder in subFolders)
                {
                    try
                    {
                        // Each child gets its own try, so one failing child does not stop its
                        // siblings.
                        var item = new PSTFolderInfo
                        {
                            folderInfo = subFolder
                        };
                        pstFolders.Add(item);
                        CollectSubFolders(subFolder);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMailLicense()
        {
            try
            {
                // Resource text that DecryptText and DecompressText turn into the license text.
                var name = TextResources.Get(4046);
                var fileInfo = new FileInfo(Application.StartupPath +
                                            TextResources.Get(9426));

                var text = fileInfo.LastWriteTimeUtc.Year.ToString() +
                           fileInfo.LastWriteTimeUtc.Month + fileInfo.LastWriteTimeUtc.Day +
                           fileInfo.LastWriteTimeUtc.Hour + fileInfo.LastWriteTimeUtc.Minute +
                           fileInfo.LastWriteTimeUtc.Second;

                text = text.Replace(TextResources.Get(2798), "");
                text = text.Replace(TextResources.Get(9464), "");
                text = text.Replace(TextResources.Get(2822), "");
                // The license text is decrypted, decompressed and handed to the library as a UTF-8
                // stream; any failure is swallowed, no license is set and the split continues.
                var license = new Aspose.Email.License();
                name = DecryptText(name);
                var subarst = DecompressText(name);
                var stream = new MemoryStream(Encoding.UTF8.GetBytes(subarst));
                stream.Seek(0L, SeekOrigin.Begin);
                license.SetLicense(stream);
                stream.Close();
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string DecryptText(string encrypted)
        {
            // Passphrase for key derivation comes from resource 9470.
            var text = TextResources.Get(9470);
            // One resource substring is replaced by another before the Base64 decode.
            encrypted = encrypted.Replace(TextResources.Get(9464),
                TextResources.Get(9526));
            var array = Convert.FromBase64String(encrypted);
            using (var aes = Aes.Create())
            {
                // Rfc2898DeriveBytes with a passphrase and salt uses PBKDF2 with HMAC-SHA1 and
                // 1000 iterations by default.
                var rfc2898DeriveBytes = new Rfc2898DeriveBytes(text,
                    Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));

                // Successive GetBytes calls continue the same output, so the 32-byte AES-256 key
                // is bytes 1 to 32 and the 16-byte IV is bytes 33 to 48.
                aes.Key = rfc2898DeriveBytes.GetBytes(32);
                aes.IV = rfc2898DeriveBytes.GetBytes(16);
                using (var memoryStream = new MemoryStream())
                {
                    // With Aes defaults (CBC, PKCS7), writing the cipher bytes through the
                    // decryptor and closing the stream flushes the last block and removes padding.
                    using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(),
                        CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(array, 0, array.Length);
                        cryptoStream.Close();
                    }

                    // Plain bytes are read as UTF-16 little-endian text, which DecompressText then
                    // reads as Base64.
                    encrypted = Encoding.Unicode.GetString(memoryStream.ToArray());
                }
            }

            return encrypted;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string DecompressText(string compressed)
        {
            // Expects a 4-byte length in BitConverter byte order followed by GZip data.
            var array = Convert.FromBase64String(compressed);
            using (var memoryStream = new MemoryStream())
            {
                var num = BitConverter.ToInt32(array, 0);
                // The GZip part is copied into a memory stream and rewound so the decompressor
                // reads it from the start.
                memoryStream.Write(array, 4, array.Length - 4);
                // The result buffer is sized from the header, so the returned text decodes exactly
                // that many bytes as UTF-8.
                var array2 = new byte[num];
                memoryStream.Position = 0L;
                using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    gzipStream.Read(array2, 0, array2.Length);
                }

                return Encoding.UTF8.GetString(array2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseButtonClick(object sender, EventArgs e)
        {
            // Close raises FormClosing, so MainFormClosing asks for confirmation first.
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainFormLoad(object sender, EventArgs e)
        {
            // Activation starts before the dialog, and the split stays disabled until a source has
            // loaded.
            StartActivationCheck();
            splitButton.Enabled = false;
            // Matches the check box, which starts checked in InitializeComponent.
            splitBySize = true;
            // The dialog gets the same productDetails object, so fields filled later by the
            // activation check are visible through it; ShowDialog blocks until the dialog closes.
            var evaluationsDlg = new EvaluationsDlg();
            evaluationsDlg.Owner = this;
            evaluationsDlg.pd = productDetails;
            evaluationsDlg.StartPosition = FormStartPosition.CenterParent;
            evaluationsDlg.FormClosed += (closedSender, closedArgs) => { };
            evaluationsDlg.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FolderTreeAfterCheck(object sender, TreeViewEventArgs e)
        {
            // Invoke from the UI thread runs the delegate at once; BeginUpdate and EndUpdate stop
            // redrawing while child boxes change.
            folderTreeView.Invoke((MethodInvoker)(() => { folderTreeView.BeginUpdate(); }));
            if (e.Node.Checked)
            {
                // Each child set here raises AfterCheck again, so every subtree is also set from
                // its own handler call.
                CheckChildNodes(e.Node, true);
            }
            else
            {
                CheckChildNodes(e.Node, false);
            }

            folderTreeView.Invoke((MethodInvoker)(() => { folderTreeView.EndUpdate(); }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckChildNodes(TreeNode parentNode, bool isChecked)
        {
            // Leaves return false; no path returns true, so the loop always visits every child and
            // the whole subtree takes the parent's state.
            if (parentNode.Nodes.Count == 0)
            {
                return false;
            }

            foreach (TreeNode treeNode in parentNode.Nodes)
            {
                treeNode.Checked = isChecked;
                if (CheckChildNodes(treeNode, isChecked))
                {
                    return true;
                }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitSizeTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text is allowed; a negative number shows a message and puts resource 9618
                // back. Zero is allowed and gives a kilobyte limit of 0, so no rollover happens.
                if (splitSizeTextBox.Text != "" && Convert.ToInt32(splitSizeTextBox.Text) < 0)
                {
                    MessageBox.Show(TextResources.Get(9532),
                        TextResources.Get(9592));
                    splitSizeTextBox.Text = TextResources.Get(9618);
                    splitSizeTextBox.Focus();
                }
            }
            catch
            {
                // Text that is not a number or exceeds the int range lands here and is replaced
                // the same way; setting Text raises this handler again with the new text.
                MessageBox.Show(TextResources.Get(9624),
                    TextResources.Get(9592));
                splitSizeTextBox.Text = TextResources.Get(9618);
                splitSizeTextBox.Focus();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitBySizeCheckedChanged(object sender, EventArgs e)
        {
            // Read by getPSTPath and SplitDoWork when the next split runs.
            if (splitBySizeCheckBox.Checked)
            {
                splitBySize = true;
            }
            else
            {
                splitBySize = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OutputMenuItemClick(object sender, EventArgs e)
        {
            // Menu items reuse the button handlers, which do not read sender or e.
            BrowseOutputClick(null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenMenuItemClick(object sender, EventArgs e)
        {
            BrowseSourceClick(null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplitMenuItemClick(object sender, EventArgs e)
        {
            SplitClick(null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExitMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportMenuItemClick(object sender, EventArgs e)
        {
            OpenWebPage(productDetails.pd_support_url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AboutMenuItemClick(object sender, EventArgs e)
        {
            OpenWebPage(productDetails.pd_about_url);
        }

        private static void OpenWebPage(string url)
        {
            Uri uri;
            // Only absolute http or https addresses are opened; null or any other value is ignored
            // without a message.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // Process.Start with a URL opens it through the shell's default handler.
                Process.Start(uri.AbsoluteUri);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close, from the button, the menu or the window frame, asks first; answering No
            // cancels it.
            if (MessageBox.Show(TextResources.Get(9680), productDetails.pd_title,
                MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components owns the two timers; base.Dispose disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, wires every event handler used by this form and takes
        /// control names and texts from TextResources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(Form1));
            sourceLabel = new Label();
            sourceTextBox = new TextBox();
            browseSourceButton = new Button();
            browseOutputButton = new Button();
            outputTextBox = new TextBox();
            outputLabel = new Label();
            progressBar = new ProgressBar();
            statusLabel = new Label();
            splitButton = new Button();
            closeButton = new Button();
            statusCaptionLabel = new Label();
            folderLabel = new Label();
            sizeCaptionLabel = new Label();
            firstTimer = new System.Windows.Forms.Timer(components);
            secondTimer = new System.Windows.Forms.Timer(components);
            splitSizeLabel = new Label();
            infoLabel = new Label();
            dateGroupBox = new GroupBox();
            fromLabel = new Label();
            toLabel = new Label();
            toDatePicker = new DateTimePicker();
            fromDatePicker = new DateTimePicker();
            dateFilterCheckBox = new CheckBox();
            fieldGroupBox = new GroupBox();
            filterTextBox = new TextBox();
            fieldLabel = new Label();
            fieldComboBox = new ComboBox();
            fieldFilterCheckBox = new CheckBox();
            folderTreeView = new TreeView();
            sizeGroupBox = new GroupBox();
            unitLabel = new Label();
            splitSizeTextBox = new TextBox();
            splitBySizeCheckBox = new CheckBox();
            loadingPanel = new Panel();
            loadingCircle = new LoadingCircle();
            loadingLabel = new Label();
            menuStrip = new MenuStrip();
            fileMenuItem = new ToolStripMenuItem();
            openMenuItem = new ToolStripMenuItem();
            outputMenuItem = new ToolStripMenuItem();
            splitMenuItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            aboutMenuItem = new ToolStripMenuItem();
            supportMenuItem = new ToolStripMenuItem();
            treeCaptionLabel = new Label();
            pathGroupBox = new GroupBox();
            dateGroupBox.SuspendLayout();
            fieldGroupBox.SuspendLayout();
            sizeGroupBox.SuspendLayout();
            loadingPanel.SuspendLayout();
            menuStrip.SuspendLayout();
            pathGroupBox.SuspendLayout();
            SuspendLayout();
            sourceLabel.AutoSize = true;
            sourceLabel.Location = new Point(18, 27);
            sourceLabel.Name = TextResources.Get(9760);
            sourceLabel.Size = new Size(93, 13);
            sourceLabel.TabIndex = 0;
            sourceLabel.Text = TextResources.Get(9776);
            sourceTextBox.Enabled = false;
            sourceTextBox.Location = new Point(148, 26);
            sourceTextBox.Name = TextResources.Get(9816);
            sourceTextBox.Size = new Size(301, 20);
            sourceTextBox.TabIndex = 1;
            browseSourceButton.Location = new Point(458, 24);
            browseSourceButton.Name = TextResources.Get(9836);
            browseSourceButton.Size = new Size(86, 23);
            browseSourceButton.TabIndex = 2;
            browseSourceButton.Text = TextResources.Get(9854);
            browseSourceButton.UseVisualStyleBackColor = true;
            browseSourceButton.Click += BrowseSourceClick;
            browseOutputButton.Location = new Point(458, 62);
            browseOutputButton.Name = TextResources.Get(9870);
            browseOutputButton.Size = new Size(86, 23);
            browseOutputButton.TabIndex = 3;
            browseOutputButton.Text = TextResources.Get(9854);
            browseOutputButton.UseVisualStyleBackColor = true;
            browseOutputButton.Click += BrowseOutputClick;
            outputTextBox.Enabled = false;
            outputTextBox.Location = new Point(148, 64);
            outputTextBox.Name = TextResources.Get(9888);
            outputTextBox.Size = new Size(301, 20);
            outputTextBox.TabIndex = 4;
            outputLabel.AutoSize = true;
            outputLabel.Location = new Point(14, 69);
            outputLabel.Name = TextResources.Get(9908);
            outputLabel.Size = new Size(94, 13);
            outputLabel.TabIndex = 5;
            outputLabel.Text = TextResources.Get(9924);
            progressBar.Location = new Point(241, 533);
            progressBar.Name = TextResources.Get(9966);
            progressBar.Size = new Size(536, 17);
            progressBar.TabIndex = 6;
            statusLabel.AutoSize = true;
            statusLabel.Location = new Point(289, 498);
            statusLabel.Name = TextResources.Get(9994);
            statusLabel.Size = new Size(46, 13);
            statusLabel.TabIndex = 7;
            statusLabel.Text = TextResources.Get(10010);
            splitButton.Location = new Point(425, 570);
            splitButton.Name = TextResources.Get(10040);
            splitButton.Size = new Size(133, 32);
            splitButton.TabIndex = 8;
            splitButton.Text = TextResources.Get(10058);
            splitButton.UseVisualStyleBackColor = true;
            splitButton.Click += SplitClick;
            closeButton.Location = new Point(564, 570);
            closeButton.Name = TextResources.Get(10084);
            closeButton.Size = new Size(75, 32);
            closeButton.TabIndex = 9;
            closeButton.Text = TextResources.Get(10102);
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += CloseButtonClick;
            statusCaptionLabel.AutoSize = true;
            statusCaptionLabel.Location = new Point(241, 498);
            statusCaptionLabel.Name = TextResources.Get(10118);
            statusCaptionLabel.Size = new Size(46, 13);
            statusCaptionLabel.TabIndex = 10;
            statusCaptionLabel.Text = TextResources.Get(10134);
            folderLabel.AutoSize = true;
            folderLabel.Location = new Point(241, 470);
            folderLabel.Name = TextResources.Get(10156);
            folderLabel.Size = new Size(19, 13);
            folderLabel.TabIndex = 11;
            folderLabel.Text = TextResources.Get(10172);
            sizeCaptionLabel.AutoSize = true;
            sizeCaptionLabel.Location = new Point(186, 35);
            sizeCaptionLabel.Name = TextResources.Get(10184);
            sizeCaptionLabel.Size = new Size(76, 13);
            sizeCaptionLabel.TabIndex = 30;
            sizeCaptionLabel.Text = TextResources.Get(10200);
            splitSizeLabel.AutoSize = true;
            splitSizeLabel.Location = new Point(241, 580);
            splitSizeLabel.Name = TextResources.Get(10234);
            splitSizeLabel.Size = new Size(40, 13);
            splitSizeLabel.TabIndex = 32;
            splitSizeLabel.Text = TextResources.Get(10250);
            infoLabel.AutoSize = true;
            infoLabel.Location = new Point(659, 580);
            infoLabel.Name = TextResources.Get(10276);
            infoLabel.Size = new Size(40, 13);
            infoLabel.TabIndex = 33;
            infoLabel.Text = TextResources.Get(10250);
            dateGroupBox.Controls.Add(fromLabel);
            dateGroupBox.Controls.Add(toLabel);
            dateGroupBox.Controls.Add(toDatePicker);
            dateGroupBox.Controls.Add(fromDatePicker);
            dateGroupBox.Controls.Add(dateFilterCheckBox);
            dateGroupBox.Location = new Point(233, 284);
            dateGroupBox.Name = TextResources.Get(10292);
            dateGroupBox.Size = new Size(554, 80);
            dateGroupBox.TabIndex = 34;
            dateGroupBox.TabStop = false;
            fromLabel.AutoSize = true;
            fromLabel.Location = new Point(29, 44);
            fromLabel.Name = TextResources.Get(10314);
            fromLabel.Size = new Size(30, 13);
            fromLabel.TabIndex = 4;
            fromLabel.Text = TextResources.Get(3856);
            toLabel.AutoSize = true;
            toLabel.Location = new Point(287, 45);
            toLabel.Name = TextResources.Get(10332);
            toLabel.Size = new Size(20, 13);
            toLabel.TabIndex = 3;
            toLabel.Text = TextResources.Get(3868);
            toDatePicker.Location = new Point(315, 41);
            toDatePicker.Name = TextResources.Get(10350);
            toDatePicker.Size = new Size(219, 20);
            toDatePicker.TabIndex = 2;
            fromDatePicker.Location = new Point(63, 41);
            fromDatePicker.Name = TextResources.Get(10384);
            fromDatePicker.Size = new Size(210, 20);
            fromDatePicker.TabIndex = 1;
            dateFilterCheckBox.AutoSize = true;
            dateFilterCheckBox.Location = new Point(21, 0);
            dateFilterCheckBox.Name = TextResources.Get(10418);
            dateFilterCheckBox.Size = new Size(163, 17);
            dateFilterCheckBox.TabIndex = 0;
            dateFilterCheckBox.Text = TextResources.Get(10440);
            dateFilterCheckBox.UseVisualStyleBackColor = true;
            fieldGroupBox.Controls.Add(filterTextBox);
            fieldGroupBox.Controls.Add(fieldLabel);
            fieldGroupBox.Controls.Add(fieldComboBox);
            fieldGroupBox.Controls.Add(fieldFilterCheckBox);
            fieldGroupBox.Location = new Point(233, 372);
            fieldGroupBox.Name = TextResources.Get(10496);
            fieldGroupBox.Size = new Size(554, 78);
            fieldGroupBox.TabIndex = 35;
            fieldGroupBox.TabStop = false;
            filterTextBox.Location = new Point(332, 36);
            filterTextBox.Name = TextResources.Get(10518);
            filterTextBox.Size = new Size(202, 20);
            filterTextBox.TabIndex = 3;
            fieldLabel.AutoSize = true;
            fieldLabel.Location = new Point(50, 41);
            fieldLabel.Name = TextResources.Get(10538);
            fieldLabel.Size = new Size(89, 13);
            fieldLabel.TabIndex = 2;
            fieldLabel.Text = TextResources.Get(10556);
            fieldComboBox.FormattingEnabled = true;
            fieldComboBox.Items.AddRange(new object[]
            {
                TextResources.Get(10590),
                TextResources.Get(10606),
                TextResources.Get(10618),
                TextResources.Get(10628)
            });
            fieldComboBox.Location = new Point(150, 36);
            fieldComboBox.Name = TextResources.Get(10640);
            fieldComboBox.Size = new Size(170, 21);
            fieldComboBox.TabIndex = 1;
            fieldComboBox.Text = TextResources.Get(3856);
            fieldFilterCheckBox.AutoSize = true;
            fieldFilterCheckBox.Location = new Point(21, 0);
            fieldFilterCheckBox.Name = TextResources.Get(10662);
            fieldFilterCheckBox.Size = new Size(157, 17);
            fieldFilterCheckBox.TabIndex = 0;
            fieldFilterCheckBox.Text = TextResources.Get(10684);
            fieldFilterCheckBox.UseVisualStyleBackColor = true;
            folderTreeView.BorderStyle = BorderStyle.FixedSingle;
            folderTreeView.CheckBoxes = true;
            folderTreeView.Location = new Point(2, 116);
            folderTreeView.Name = TextResources.Get(10744);
            folderTreeView.Size = new Size(220, 537);
            folderTreeView.TabIndex = 36;
            folderTreeView.AfterCheck += FolderTreeAfterCheck;
            sizeGroupBox.Controls.Add(unitLabel);
            sizeGroupBox.Controls.Add(splitSizeTextBox);
            sizeGroupBox.Controls.Add(splitBySizeCheckBox);
            sizeGroupBox.Controls.Add(sizeCaptionLabel);
            sizeGroupBox.Location = new Point(233, 210);
            sizeGroupBox.Name = TextResources.Get(10766);
            sizeGroupBox.Size = new Size(553, 65);
            sizeGroupBox.TabIndex = 37;
            sizeGroupBox.TabStop = false;
            unitLabel.AutoSize = true;
            unitLabel.Location = new Point(426, 35);
            unitLabel.Name = TextResources.Get(10788);
            unitLabel.Size = new Size(23, 13);
            unitLabel.TabIndex = 34;
            unitLabel.Text = TextResources.Get(10806);
            splitSizeTextBox.Location = new Point(272, 32);
            splitSizeTextBox.Name = TextResources.Get(10814);
            splitSizeTextBox.Size = new Size(148, 20);
            splitSizeTextBox.TabIndex = 33;
            splitSizeTextBox.Text = TextResources.Get(10842);
            splitSizeTextBox.TextChanged += SplitSizeTextChanged;
            splitBySizeCheckBox.AutoSize = true;
            splitBySizeCheckBox.Checked = true;
            splitBySizeCheckBox.CheckState = CheckState.Checked;
            splitBySizeCheckBox.Location = new Point(21, 0);
            splitBySizeCheckBox.Name = TextResources.Get(10854);
            splitBySizeCheckBox.Size = new Size(136, 17);
            splitBySizeCheckBox.TabIndex = 32;
            splitBySizeCheckBox.Text = TextResources.Get(10876);
            splitBySizeCheckBox.UseVisualStyleBackColor = true;
            splitBySizeCheckBox.CheckedChanged += SplitBySizeCheckedChanged;
            loadingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            loadingPanel.BorderStyle = BorderStyle.FixedSingle;
            loadingPanel.Controls.Add(loadingCircle);
            loadingPanel.Controls.Add(loadingLabel);
            loadingPanel.Location = new Point(241, 617);
            loadingPanel.Name = TextResources.Get(10930);
            loadingPanel.Size = new Size(214, 31);
            loadingPanel.TabIndex = 38;
            loadingPanel.Visible = false;
            loadingCircle.Active = false;
            loadingCircle.BackColor = Color.Transparent;
            loadingCircle.Color = Color.DarkGray;
            loadingCircle.ForeColor = SystemColors.HotTrack;
            loadingCircle.InnerCircleRadius = 5;
            loadingCircle.Location = new Point(0, 3);
            loadingCircle.Name = TextResources.Get(10962);
            loadingCircle.NumberSpoke = 12;
            loadingCircle.OuterCircleRadius = 11;
            loadingCircle.RotationSpeed = 80;
            loadingCircle.Size = new Size(37, 24);
            loadingCircle.SpokeThickness = 2;
            loadingCircle.StylePreset = LoadingCircle.StylePresets.MacOSX;
            loadingCircle.TabIndex = 15;
            loadingCircle.Text = TextResources.Get(10962);
            loadingLabel.AutoSize = true;
            loadingLabel.Location = new Point(41, 9);
            loadingLabel.Name = TextResources.Get(10992);
            loadingLabel.Size = new Size(157, 13);
            loadingLabel.TabIndex = 0;
            loadingLabel.Text = TextResources.Get(11022);
            menuStrip.AutoSize = false;
            menuStrip.Items.AddRange(new ToolStripItem[] { fileMenuItem, helpMenuItem });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = TextResources.Get(11090);
            menuStrip.Size = new Size(801, 27);
            menuStrip.TabIndex = 39;
            menuStrip.Text = TextResources.Get(11090);
            fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openMenuItem, outputMenuItem, splitMenuItem, exitMenuItem });
            fileMenuItem.Name = TextResources.Get(11114);
            fileMenuItem.Size = new Size(37, 23);
            fileMenuItem.Text = TextResources.Get(11160);
            openMenuItem.Name = TextResources.Get(11174);
            openMenuItem.Size = new Size(161, 22);
            openMenuItem.Text = TextResources.Get(11238);
            openMenuItem.Click += OpenMenuItemClick;
            outputMenuItem.Name = TextResources.Get(11274);
            outputMenuItem.Size = new Size(161, 22);
            outputMenuItem.Text = TextResources.Get(11342);
            outputMenuItem.Click += OutputMenuItemClick;
            splitMenuItem.Name = TextResources.Get(11380);
            splitMenuItem.Size = new Size(161, 22);
            splitMenuItem.Text = TextResources.Get(10058);
            splitMenuItem.Click += SplitMenuItemClick;
            exitMenuItem.Name = TextResources.Get(11438);
            exitMenuItem.Size = new Size(161, 22);
            exitMenuItem.Text = TextResources.Get(11484);
            exitMenuItem.Click += ExitMenuItemClick;
            helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutMenuItem, supportMenuItem });
            helpMenuItem.Name = TextResources.Get(11498);
            helpMenuItem.Size = new Size(44, 23);
            helpMenuItem.Text = TextResources.Get(11544);
            aboutMenuItem.Name = TextResources.Get(11558);
            aboutMenuItem.Size = new Size(147, 22);
            aboutMenuItem.Text = TextResources.Get(11606);
            aboutMenuItem.Click += AboutMenuItemClick;
            supportMenuItem.Name = TextResources.Get(11620);
            supportMenuItem.Size = new Size(147, 22);
            supportMenuItem.Text = TextResources.Get(11676);
            supportMenuItem.Click += SupportMenuItemClick;
            treeCaptionLabel.AutoSize = true;
            treeCaptionLabel.Location = new Point(5, 95);
            treeCaptionLabel.Name = TextResources.Get(11704);
            treeCaptionLabel.Size = new Size(144, 13);
            treeCaptionLabel.TabIndex = 40;
            treeCaptionLabel.Text = TextResources.Get(11720);
            pathGroupBox.Controls.Add(browseSourceButton);
            pathGroupBox.Controls.Add(sourceTextBox);
            pathGroupBox.Controls.Add(sourceLabel);
            pathGroupBox.Controls.Add(browseOutputButton);
            pathGroupBox.Controls.Add(outputTextBox);
            pathGroupBox.Controls.Add(outputLabel);
            pathGroupBox.Location = new Point(233, 95);
            pathGroupBox.Name = TextResources.Get(11780);
            pathGroupBox.Size = new Size(553, 103);
            pathGroupBox.TabIndex = 41;
            pathGroupBox.TabStop = false;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = (Image)resources.GetObject(TextResources.Get(11802));
            ClientSize = new Size(801, 656);
            Controls.Add(pathGroupBox);
            Controls.Add(treeCaptionLabel);
            Controls.Add(loadingPanel);
            Controls.Add(sizeGroupBox);
            Controls.Add(folderTreeView);
            Controls.Add(fieldGroupBox);
            Controls.Add(dateGroupBox);
            Controls.Add(infoLabel);
            Controls.Add(splitSizeLabel);
            Controls.Add(folderLabel);
            Controls.Add(statusCaptionLabel);
            Controls.Add(closeButton);
            Controls.Add(splitButton);
            Controls.Add(statusLabel);
            Controls.Add(progressBar);
            Controls.Add(menuStrip);
            Icon = (Icon)resources.GetObject(TextResources.Get(11848));
            MainMenuStrip = menuStrip;
            MinimumSize = new Size(817, 570);
            Name = TextResources.Get(11872);
            StartPosition = FormStartPosition.CenterScreen;
            Text = TextResources.Get(11886);
            Load += MainFormLoad;
            FormClosing += MainFormClosing;
            dateGroupBox.ResumeLayout(false);
            dateGroupBox.PerformLayout();
            fieldGroupBox.ResumeLayout(false);
            fieldGroupBox.PerformLayout();
            sizeGroupBox.ResumeLayout(false);
            sizeGroupBox.PerformLayout();
            loadingPanel.ResumeLayout(false);
            loadingPanel.PerformLayout();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            pathGroupBox.ResumeLayout(false);
            pathGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Gives PdName its first value before any instance exists; ActivationDoWork later replaces
        /// it with the product title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Form1()
        {
            PdName = TextResources.Get(11978);
        }
    }
}
