// Stand-in for the maker's bulk-load engine: the import processor (namespace
// Belnelia.Enterprise.Repository) and the transaction reader and exporter (namespace
// Belnelia.BPC.BulkLoad.Transaction). It really reads and writes bulk-load XML:
//
//   <Transaction xmlns="http://www.vendor.example/namespace/bpc/bulkload" Time="2000-01-02T00:00:00Z">
//     <NotesAndComments><Note>text</Note></NotesAndComments>
//     <Item Component="Class" Name="Pump" Id="7" Guid="..." Begin="..." End="..." Delete="true">
//       <Property Name="Description">Pumps</Property>
//       <References><Reference Component="Class" Name="Equipment" /></References>
//     </Item>
//   </Transaction>
//
// Export writes what import reads. Id, Guid, Begin, End and Delete are optional.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Belnelia.BPC.BulkLoad.Transaction;
using Belnelia.Enterprise.Workspace;

namespace Belnelia.BPC.BulkLoad.Transaction
{
    using Belnelia.Enterprise;
    using Belnelia.Enterprise.Repository;

    public enum ProgressEventType
    {
        StartItem,
        CompleteItem,
        ProgressByCount,
        Complete,
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(ProgressEventType progressType, string key, string action, Type itemType)
        {
            ProgressType = progressType;
            Key = key;
            Action = action;
            ItemType = itemType;
        }

        public ProgressEventType ProgressType { get; private set; }

        /// <summary>The text of the step: what starts or ends, or the summary of the whole run.</summary>
        public string Key { get; private set; }

        /// <summary>"Import" or "Export".</summary>
        public string Action { get; private set; }

        /// <summary>The item type of a counted item.</summary>
        public Type ItemType { get; private set; }
    }

    public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);

    public delegate void ErrorEventHandler(object sender, ImportProcessException ex, string sourceIdentification);

    /// <summary>One item as a bulk-load file gives it.</summary>
    internal class TransactionItem
    {
        public string Component;
        public string Name;
        public int? Id;
        public Guid? Guid;
        public DateTime? Begin;
        public DateTime? End;
        public bool Delete;
        public int Line;
        public ItemRevision Content = new ItemRevision(DateTime.MinValue);

        public string Identifier
        {
            get { return Component + "/" + Name; }
        }
    }

    /// <summary>Reads the Transaction root of bulk-load XML.</summary>
    public static class TransactionReader
    {
        public const string Namespace = "http://www.vendor.example/namespace/bpc/bulkload";

        public static bool IsSupportedNamespace(string namespaceUri)
        {
            return namespaceUri == Namespace;
        }

        public static DateTime ParseTime(string value, string attributeName)
        {
            try
            {
                return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Utc);
            }
            catch (FormatException ex)
            {
                throw new FormatException(string.Format("The {0} attribute \"{1}\" is not a time. {2}", attributeName, value, ex.Message), ex);
            }
        }

        internal static XName Name(string localName)
        {
            return XName.Get(localName, Namespace);
        }

        /// <summary>The time and the items of a transaction; throws FormatException when it is not one.</summary>
        internal static List<TransactionItem> Read(XmlReader reader, out DateTime time)
        {
            XElement root = XDocument.Load(reader, LoadOptions.SetLineInfo).Root;
            if (root.Name != Name("Transaction"))
            {
                throw new FormatException(string.Format("The root element is {0}, not a Transaction in {1}.", root.Name, Namespace));
            }
            XAttribute timeAttribute = root.Attribute("Time");
            if (timeAttribute == null)
            {
                throw new FormatException("The Transaction has no Time attribute.");
            }
            time = ParseTime(timeAttribute.Value, "Time");
            List<TransactionItem> items = new List<TransactionItem>();
            foreach (XElement element in root.Elements(Name("Item")))
            {
                TransactionItem item = new TransactionItem
                {
                    Component = (string)element.Attribute("Component") ?? "",
                    Name = (string)element.Attribute("Name") ?? "",
                    Id = (int?)element.Attribute("Id"),
                    Guid = element.Attribute("Guid") == null ? (Guid?)null : new Guid(element.Attribute("Guid").Value),
                    Begin = element.Attribute("Begin") == null ? (DateTime?)null : ParseTime(element.Attribute("Begin").Value, "Begin"),
                    End = element.Attribute("End") == null ? (DateTime?)null : ParseTime(element.Attribute("End").Value, "End"),
                    Delete = (bool?)element.Attribute("Delete") ?? false,
                    Line = ((IXmlLineInfo)element).LineNumber,
                };
                item.Content.Properties.AddRange(element.Elements(Name("Property"))
                    .Select(p => new KeyValuePair<string, string>((string)p.Attribute("Name"), p.Value)));
                item.Content.References.AddRange(element.Elements(Name("References")).Elements(Name("Reference"))
                    .Select(r => new ItemReference((string)r.Attribute("Component"), (string)r.Attribute("Name"))));
                items.Add(item);
            }
            return items;
        }
    }

    /// <summary>Writes the items of a workspace as bulk-load XML.</summary>
    public class BulkLoader
    {
        private readonly IWorkspace workspace;
        private readonly string notesAndComments;
        private readonly ProgressEventHandler progress;
        private readonly ErrorEventHandler error;

        public BulkLoader(IWorkspace workspace, string notesAndComments, ProgressEventHandler progress, ErrorEventHandler error)
        {
            this.workspace = workspace;
            this.notesAndComments = notesAndComments;
            this.progress = progress;
            this.error = error;
        }

        /// <summary>
        /// Writes the items that exist at the export time (only those listed for a partial export),
        /// component by component in workspace order, each in ID order. The audit information is
        /// the time each item's current state began and the time it ends.
        /// </summary>
        public void ExportXml(XmlWriter writer, DateTime exportTime, bool excludeAuditInfo, bool partialExport, List<IRepositoryItem> partialItems)
        {
            if (partialExport && partialItems == null)
            {
                throw new ArgumentNullException("partialItems", "A partial export needs the list of items to export.");
            }
            int count = 0;
            writer.WriteStartElement("Transaction", TransactionReader.Namespace);
            writer.WriteAttributeString("Time", XmlConvert.ToString(exportTime, XmlDateTimeSerializationMode.Utc));
            if (!string.IsNullOrEmpty(notesAndComments))
            {
                writer.WriteStartElement("NotesAndComments", TransactionReader.Namespace);
                foreach (string note in notesAndComments.Replace("\r", "").Split('\n'))
                {
                    writer.WriteElementString("Note", TransactionReader.Namespace, note);
                }
                writer.WriteEndElement();
            }
            foreach (DictionaryEntry entry in workspace.ComponentNameList)
            {
                RepositoryBase repository = RepositoryBase.RepositoryOf(workspace, (string)entry.Key);
                if (repository == null || repository.Component == WorkspaceStore.VersionComponent)
                {
                    continue;
                }
                foreach (RepositoryItem item in repository.AsOf(exportTime).OrderBy(i => i.Id).ThenBy(i => i.Name))
                {
                    if (partialExport && !partialItems.Contains(item))
                    {
                        continue;
                    }
                    ItemRevision revision = item.AsOf(exportTime);
                    writer.WriteStartElement("Item", TransactionReader.Namespace);
                    writer.WriteAttributeString("Component", item.Component);
                    writer.WriteAttributeString("Name", item.Name);
                    writer.WriteAttributeString("Id", XmlConvert.ToString(item.Id));
                    writer.WriteAttributeString("Guid", item.Guid.ToString());
                    if (!excludeAuditInfo && revision.Time != DateTime.MinValue)
                    {
                        writer.WriteAttributeString("Begin", XmlConvert.ToString(revision.Time, XmlDateTimeSerializationMode.Utc));
                    }
                    if (!excludeAuditInfo && item.End != DateTime.MaxValue)
                    {
                        writer.WriteAttributeString("End", XmlConvert.ToString(item.End, XmlDateTimeSerializationMode.Utc));
                    }
                    foreach (KeyValuePair<string, string> property in revision.Properties)
                    {
                        writer.WriteStartElement("Property", TransactionReader.Namespace);
                        writer.WriteAttributeString("Name", property.Key);
                        writer.WriteString(property.Value);
                        writer.WriteEndElement();
                    }
                    if (revision.References.Count > 0)
                    {
                        writer.WriteStartElement("References", TransactionReader.Namespace);
                        foreach (ItemReference reference in revision.References)
                        {
                            writer.WriteStartElement("Reference", TransactionReader.Namespace);
                            writer.WriteAttributeString("Component", reference.Component);
                            writer.WriteAttributeString("Name", reference.Name);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    count++;
                    Report(ProgressEventType.ProgressByCount, null, item.RepositoryItemType);
                }
            }
            writer.WriteEndElement();
            Report(ProgressEventType.Complete, string.Format("Exported {0} items as of {1:u}.", count, exportTime), null);
        }

        private void Report(ProgressEventType type, string key, Type itemType)
        {
            if (progress != null)
            {
                progress(this, new ProgressEventArgs(type, key, "Export", itemType));
            }
        }
    }

}

namespace Belnelia.Enterprise.Repository
{
    using Belnelia.Enterprise;

    public enum SynchMode
    {
        /// <summary>Standard: adds and updates items.</summary>
        Add,
        /// <summary>Synchronize: also deletes, as the delete policy says.</summary>
        Synch,
    }

    public enum SynchDeleteMode
    {
        /// <summary>As specified in file: deletes the items the file marks with Delete="true".</summary>
        None,
        /// <summary>Delete if missing in file: also deletes the items of the file's components that it lacks.</summary>
        Delete,
        /// <summary>Do not delete anything.</summary>
        DoNothing,
    }

    /// <summary>
    /// Imports bulk-load XML into a workspace on a thread of its own. Items with errors are
    /// reported through the error event and into the file's error writer, and left out; the
    /// others are applied at the time of their file. Progress events end with Complete.
    /// </summary>
    public class XmlImportProcessor
    {
        public const int MaxReportedErrors = 1000;

        private readonly IWorkspace workspace;
        private readonly SynchMode mode;
        private readonly SynchDeleteMode deleteMode;
        private readonly ProgressEventHandler progress;
        private readonly Belnelia.BPC.BulkLoad.Transaction.ErrorEventHandler error;
        private readonly BulkloadIdAssignmentMode idAssignmentMode;
        private readonly AdvancedImportOptions options;
        private XmlReader[] readers = new XmlReader[0];
        private string[] sourceNames = new string[0];
        private XmlWriter[] errorWriters = new XmlWriter[0];
        private DateTime? importTime;
        private bool convertToMidnight;
        private volatile bool cancelled;
        private int errorCount;
        private readonly List<string> processedItems = new List<string>();

        public XmlImportProcessor(IWorkspace workspace, SynchMode mode, SynchDeleteMode deleteMode, ProgressEventHandler progress,
            Belnelia.BPC.BulkLoad.Transaction.ErrorEventHandler error, object context, BulkloadIdAssignmentMode idAssignmentMode, AdvancedImportOptions options)
        {
            this.workspace = workspace;
            this.mode = mode;
            this.deleteMode = deleteMode;
            this.progress = progress;
            this.error = error;
            this.idAssignmentMode = idAssignmentMode;
            this.options = options;
        }

        public void InputXmlReaders(XmlReader[] readers)
        {
            this.readers = readers;
        }

        /// <summary>The names of the files, parallel to the readers.</summary>
        public void InputSourceIdentification(string[] sourceNames)
        {
            this.sourceNames = sourceNames;
        }

        /// <summary>Where each file's errors are written, parallel to the readers; entries may be null.</summary>
        public void ErrorWriters(XmlWriter[] writers)
        {
            errorWriters = writers;
        }

        /// <summary>One time for the data of every file, instead of the time each file gives.</summary>
        public DateTime ImportTime
        {
            set { importTime = value.ToUniversalTime(); }
        }

        /// <summary>The data begins at local midnight of the day of the import.</summary>
        public bool ConvertImportTimeToMidnight
        {
            set { convertToMidnight = value; }
        }

        public bool HasImportErrors
        {
            get { return errorCount > 0; }
        }

        /// <summary>True when nothing went wrong, so there is nothing that would stop a commit.</summary>
        public bool IgnorableValidationErrors
        {
            get { return errorCount == 0; }
        }

        /// <summary>The items this import added, changed or deleted, as "Component/Name".</summary>
        public IList<string> ProcessedItems
        {
            get { return processedItems; }
        }

        public void CancelImport()
        {
            cancelled = true;
        }

        private class Source
        {
            public string Name;
            public XmlWriter Errors;
            public DateTime Time;
            public List<TransactionItem> Items = new List<TransactionItem>();
        }

        public void StartImport()
        {
            int added = 0, updated = 0, deleted = 0;
            string summary;
            List<Source> sources = new List<Source>();
            try
            {
                for (int i = 0; i < readers.Length && !cancelled; i++)
                {
                    Source source = new Source
                    {
                        Name = i < sourceNames.Length ? sourceNames[i] : string.Format("file {0}", i + 1),
                        Errors = errorWriters != null && i < errorWriters.Length ? errorWriters[i] : null,
                    };
                    if (source.Errors != null)
                    {
                        source.Errors.WriteStartElement("ImportErrors");
                    }
                    sources.Add(source);
                    Report(ProgressEventType.StartItem, string.Format("Reading \"{0}\".", ShortName(source)), null);
                    try
                    {
                        source.Items = TransactionReader.Read(readers[i], out source.Time);
                        source.Time = importTime ?? (convertToMidnight ? DateTime.Today.ToUniversalTime() : source.Time);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is XmlException || ex is FormatException || ex is OverflowException))
                        {
                            throw;
                        }
                        Error(source, new ImportProcessException("Format", ShortName(source), ex.Message), null, 0);
                        source.Items.Clear();
                    }
                }

                List<KeyValuePair<Source, TransactionItem>> valid = Validate(sources);
                int nextId = Repositories().SelectMany(r => r.Items).Select(item => item.Id).DefaultIfEmpty(0).Max() + 1;
                foreach (KeyValuePair<Source, TransactionItem> entry in Order(valid))
                {
                    if (cancelled)
                    {
                        break;
                    }
                    if (entry.Value.Delete)
                    {
                        if (mode == SynchMode.Synch && deleteMode != SynchDeleteMode.DoNothing && DeleteItem(entry.Value.Component, entry.Value.Name, entry.Key.Time))
                        {
                            deleted++;
                        }
                        continue;
                    }
                    bool isNew;
                    if (Apply(entry.Key, entry.Value, ref nextId, out isNew))
                    {
                        if (isNew) added++; else updated++;
                    }
                }
                if (!cancelled && mode == SynchMode.Synch && deleteMode == SynchDeleteMode.Delete)
                {
                    deleted += DeleteMissing(sources);
                }
                foreach (Source source in sources)
                {
                    Report(ProgressEventType.CompleteItem, string.Format("Finished \"{0}\": {1} items.", ShortName(source), source.Items.Count), null);
                }
                summary = cancelled
                    ? "The import was cancelled."
                    : string.Format("Import complete: {0} added, {1} updated, {2} deleted, {3} errors.", added, updated, deleted, errorCount);
            }
            catch (Exception ex)
            {
                Error(null, new ImportProcessException("Import", "", ex.Message, ex), null, 0);
                summary = "The import failed. " + ex.Message;
            }
            finally
            {
                foreach (Source source in sources.Where(s => s.Errors != null))
                {
                    source.Errors.WriteEndElement();
                    source.Errors.Flush();
                }
            }
            Report(ProgressEventType.Complete, summary, null);
        }

        private IEnumerable<RepositoryBase> Repositories()
        {
            return workspace.ComponentNameList.Keys.Cast<string>()
                .Select(component => RepositoryBase.RepositoryOf(workspace, component)).Where(r => r != null);
        }

        private static bool IsDataComponent(RepositoryBase repository)
        {
            return repository != null && repository.Component != WorkspaceStore.VersionComponent;
        }

        /// <summary>Reports the items that cannot be imported and returns the others, in document order.</summary>
        private List<KeyValuePair<Source, TransactionItem>> Validate(List<Source> sources)
        {
            HashSet<string> imported = new HashSet<string>(sources.SelectMany(s => s.Items).Where(i => !i.Delete).Select(i => i.Identifier));
            HashSet<string> repeated = new HashSet<string>(sources.SelectMany(s => s.Items).GroupBy(i => i.Identifier).Where(g => g.Count() > 1).Select(g => g.Key));
            List<KeyValuePair<Source, TransactionItem>> valid = new List<KeyValuePair<Source, TransactionItem>>();
            foreach (Source source in sources)
            {
                foreach (TransactionItem item in source.Items)
                {
                    string problem = null;
                    if (item.Name.Length == 0)
                    {
                        problem = string.Format("The item of component \"{0}\" has no name.", item.Component);
                    }
                    else if (!IsDataComponent(RepositoryBase.RepositoryOf(workspace, item.Component)))
                    {
                        problem = string.Format("{0}: the workspace has no component \"{1}\".", item.Identifier, item.Component);
                    }
                    else if (repeated.Contains(item.Identifier))
                    {
                        problem = string.Format("{0} is given more than once.", item.Identifier);
                    }
                    else if (!item.Delete)
                    {
                        ItemReference missing = item.Content.References.FirstOrDefault(r => !imported.Contains(r.ToString()) && !Exists(r, source.Time));
                        if (missing != null)
                        {
                            problem = string.Format("{0} refers to {1}, which does not exist.", item.Identifier, missing);
                        }
                    }
                    if (problem == null)
                    {
                        valid.Add(new KeyValuePair<Source, TransactionItem>(source, item));
                    }
                    else
                    {
                        Error(source, new ImportValidationException(item.Identifier, ShortName(source), problem), item.Identifier, item.Line);
                    }
                }
            }
            return valid;
        }

        private bool Exists(ItemReference reference, DateTime time)
        {
            RepositoryBase repository = RepositoryBase.RepositoryOf(workspace, reference.Component);
            RepositoryItem target = repository == null ? null : repository.Find(reference.Name);
            return target != null && target.AsOf(time) != null;
        }

        /// <summary>
        /// Document order, or processing order: each item after the items of the import it refers
        /// to, otherwise in document order.
        /// </summary>
        private IEnumerable<KeyValuePair<Source, TransactionItem>> Order(List<KeyValuePair<Source, TransactionItem>> items)
        {
            if (idAssignmentMode == BulkloadIdAssignmentMode.DocumentOrder)
            {
                return items;
            }
            Dictionary<string, KeyValuePair<Source, TransactionItem>> byIdentifier = items.ToDictionary(i => i.Value.Identifier);
            List<KeyValuePair<Source, TransactionItem>> ordered = new List<KeyValuePair<Source, TransactionItem>>();
            HashSet<string> visited = new HashSet<string>();
            Action<KeyValuePair<Source, TransactionItem>> visit = null;
            visit = entry =>
            {
                if (visited.Add(entry.Value.Identifier))
                {
                    foreach (ItemReference reference in entry.Value.Content.References)
                    {
                        KeyValuePair<Source, TransactionItem> target;
                        if (byIdentifier.TryGetValue(reference.ToString(), out target))
                        {
                            visit(target);
                        }
                    }
                    ordered.Add(entry);
                }
            };
            items.ForEach(visit);
            return ordered;
        }

        /// <summary>Adds or updates one item; false when it was already as the file gives it.</summary>
        private bool Apply(Source source, TransactionItem item, ref int nextId, out bool isNew)
        {
            bool useTimes = options != null && options.UseImportTimes;
            DateTime begin = useTimes && options.TimeBeginMode == AdvancedImportTimeMode.useImportTime && item.Begin.HasValue ? item.Begin.Value : source.Time;
            DateTime end = useTimes && options.TimeEndMode == AdvancedImportTimeMode.EndAsEndTime && item.End.HasValue ? item.End.Value : DateTime.MaxValue;
            RepositoryBase repository = RepositoryBase.RepositoryOf(workspace, item.Component);
            RepositoryItem existing = repository.Find(item.Name);
            isNew = existing == null || existing.AsOf(begin) == null;
            bool changed;
            lock (repository.Items)
            {
                if (existing == null)
                {
                    existing = new RepositoryItem(item.Component, item.Name);
                    existing.Id = options != null && options.UseImportIDs && item.Id.HasValue ? item.Id.Value : nextId++;
                    existing.Guid = options != null && options.UseImportGuids && item.Guid.HasValue ? item.Guid.Value : Guid.NewGuid();
                    repository.Items.Add(existing);
                }
                changed = isNew || !item.Content.SameContent(existing.AsOf(begin)) || existing.End != end;
                if (changed)
                {
                    existing.SetFrom(begin, item.Content);
                    existing.End = end;
                    processedItems.Add(existing.Identifier);
                }
            }
            Report(ProgressEventType.ProgressByCount, null, existing.RepositoryItemType);
            return changed;
        }

        private bool DeleteItem(string component, string name, DateTime time)
        {
            RepositoryBase repository = RepositoryBase.RepositoryOf(workspace, component);
            RepositoryItem item = repository.Find(name);
            if (item == null || item.AsOf(time) == null)
            {
                return false;
            }
            lock (repository.Items)
            {
                item.Revisions.RemoveAll(r => r.Time > time);
                item.End = time;
            }
            processedItems.Add(item.Identifier);
            return true;
        }

        /// <summary>Deletes the items of each component the files give that none of them holds.</summary>
        private int DeleteMissing(List<Source> sources)
        {
            int deleted = 0;
            foreach (IGrouping<string, Source> component in sources.SelectMany(s => s.Items.Select(i => new { s, i.Component }))
                .GroupBy(x => x.Component, x => x.s))
            {
                RepositoryBase repository = RepositoryBase.RepositoryOf(workspace, component.Key);
                if (!IsDataComponent(repository))
                {
                    continue;
                }
                DateTime time = component.Max(s => s.Time);
                HashSet<string> inFiles = new HashSet<string>(sources.SelectMany(s => s.Items).Where(i => i.Component == component.Key).Select(i => i.Name));
                foreach (RepositoryItem item in repository.AsOf(time).Where(item => !inFiles.Contains(item.Name)))
                {
                    if (DeleteItem(component.Key, item.Name, time))
                    {
                        deleted++;
                    }
                }
            }
            return deleted;
        }

        private void Error(Source source, ImportProcessException exception, string identifier, int line)
        {
            errorCount++;
            if (source != null && source.Errors != null)
            {
                source.Errors.WriteStartElement("Error");
                source.Errors.WriteAttributeString("Type", exception.ImportExceptionType);
                if (identifier != null)
                {
                    source.Errors.WriteAttributeString("Identifier", identifier);
                }
                if (line > 0)
                {
                    source.Errors.WriteAttributeString("Line", XmlConvert.ToString(line));
                }
                source.Errors.WriteString(exception.Message);
                source.Errors.WriteEndElement();
            }
            if (errorCount == MaxReportedErrors + 1)
            {
                exception = new ImportValidationException(identifier, exception.DefinitionSource,
                    "Too many errors.", new ValidationErrorLimitException(MaxReportedErrors));
            }
            if (errorCount <= MaxReportedErrors + 1 && error != null)
            {
                error(this, exception, source == null ? "" : source.Name);
            }
        }

        private static string ShortName(Source source)
        {
            return Path.GetFileName(source.Name);
        }

        private void Report(ProgressEventType type, string key, Type itemType)
        {
            if (progress != null)
            {
                progress(this, new ProgressEventArgs(type, key, "Import", itemType));
            }
        }
    }
}
