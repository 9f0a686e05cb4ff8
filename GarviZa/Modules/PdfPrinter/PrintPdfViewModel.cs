/*
 * A Gemini document view model that writes a FixedDocument into a temporary XPS package and sends
 * that file to a print queue. It prefers the "Microsoft Print to PDF" printer and otherwise uses
 * the local default queue. DoPrinting calls CreateFixedDoc first when no fixed document has been
 * assigned. Closing the document through TryCloseAsync turns IsValid false.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using Caliburn.Micro;
using Gemini.Framework.Documents;
using Microsoft.Extensions.Logging;
using GarviZa.Properties;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.PdfPrinter
{
    public class PrintPdfViewModel : Document
    {
        /// <summary>
        /// Logger keyed by the declaring type, resolved through reflection once for the class.
        /// </summary>
        private static readonly ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Starts true and is cleared only after TryCloseAsync has run.
        /// </summary>
        private bool _isValid = true;

        private FixedDocument theFixedDocument;

        public PrintPdfViewModel()
        {
            DisplayName = Resources.PrintDocumentTitle;
        }

        /// <summary>
        /// Asks the default view for its flow document; null when there is no view or the view does
        /// not implement IHaveFlowDocument.
        /// </summary>
        public FlowDocument TheFlowDocument => (GetView(null) as IHaveFlowDocument)?.FlowDocument;

        public FixedDocument TheFixedDocument
        {
            get => theFixedDocument;
            set
            {
                // Assigning the same or an equal document raises no change notification.
                if (Equals(theFixedDocument, value))
                {
                    return;
                }
                theFixedDocument = value;
                NotifyOfPropertyChange(() => TheFixedDocument);
            }
        }

        public override bool IsValid => _isValid;

        private double margin = 74;

        public double Margin
        {
            get => margin;
            set
            {
                // Exact comparison, so only a different value notifies bindings.
                if (margin == value)
                {
                    return;
                }
                margin = value;
                NotifyOfPropertyChange(() => Margin);
            }
        }


        public void DoPrinting()
        {
            if (TheFixedDocument == null)
            {
                CreateFixedDoc();
            }
            PrinterSettings.StringCollection installedPrinters = PrinterSettings.InstalledPrinters;
            LocalPrintServer localPrintServer = new LocalPrintServer();
            PrintServer printServer = localPrintServer;
            // Matches the queue by exact full name; when no such printer is installed, the local
            // default queue is used.
            PrintQueue printQueue = printServer.GetPrintQueues()
                                        .FirstOrDefault(pq => pq.FullName == "Microsoft Print to PDF")
                                    ?? localPrintServer.DefaultPrintQueue;

            // This writer targets the printer; a second writer below fills the temporary package.
            XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(printQueue);
            if (writer != null)
            {
                // Unique name in the user's temporary folder; the file is deleted after printing.
                string tempXpsFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xps");

                Log.LogDebug("Creating xps package");

                try
                {
                    // FileMode.Create replaces any existing file; disposing the document and then
                    // the package flushes all parts to disk before the file is handed to the
                    // printer.
                    using (Package xpsPackage = Package.Open(tempXpsFileName, FileMode.Create, FileAccess.ReadWrite))
                    {
                        Log.LogDebug("Creating xps document");
                        using (XpsDocument xpsDocument = new XpsDocument(xpsPackage))
                        {
                            XpsDocumentWriter xWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
                            Log.LogDebug("Writing the FixedDocument to the xps document");
                            // Writes every page of the fixed document into the package.
                            xWriter.Write(TheFixedDocument);
                            xpsDocument.CoreDocumentProperties.Title = "Test title";
                            xpsDocument.CoreDocumentProperties.Description = "Description";
                            xpsDocument.CoreDocumentProperties.Subject = "Subject";
                        }
                        Log.LogDebug("Now printing the xpsDocument.");
                        Log.LogDebug("Finished");
                    }
                    System.Threading.Thread.Sleep(100);
                    // Sends the completed XPS file to the selected print queue.
                    writer.Write(tempXpsFileName);
                }
                finally
                {
                    // Runs even when writing or printing throws, so the temporary file is removed
                    // on every path.
                    File.Delete(tempXpsFileName);
                }
            }
        }

        private void CreateFixedDoc()
        {
        }

        /// <summary>
        /// IsValid becomes false after the base close call returns, whether or not the close was
        /// accepted.
        /// </summary>
        public override async Task TryCloseAsync(bool? dialogResult = null)
        {
            await base.TryCloseAsync(dialogResult);
            _isValid = false;
        }
    }
}
