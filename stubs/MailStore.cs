// Stand-in for the mail library (namespaces Aspose.Email, Aspose.Email.Mapi and
// Aspose.Email.Storage.Pst). The library needs a paid licence and no served package reads or writes
// mail stores, so this stand-in keeps a store as a small XML file: a <store> element holding
// <folder> elements, which hold <message> elements and further folders. Only the members that the
// program calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email
{
    public class License
    {
        /// <summary>No licence is valid here, so every licence is refused.</summary>
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The licence is not valid.");
        }
    }
}

namespace Aspose.Email.Mapi
{
    public static class MapiPropertyTag
    {
        public const long PR_MESSAGE_SIZE = 0x0E080003;
    }

    public class MapiProperty
    {
        private readonly long value;

        public MapiProperty(long value)
        {
            this.value = value;
        }

        public long GetLong()
        {
            return value;
        }
    }

    public enum MapiRecipientType
    {
        MAPI_TO,
        MAPI_CC,
        MAPI_BCC
    }

    public class MapiRecipient
    {
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public MapiRecipientType RecipientType { get; set; }
    }

    /// <summary>A message read from a store: a copy of its element.</summary>
    public class MapiMessage
    {
        internal readonly XElement element;

        internal MapiMessage(XElement element)
        {
            this.element = element;
        }

        public string Subject
        {
            get { return (string)element.Attribute("subject"); }
        }

        public string SenderName
        {
            get { return (string)element.Element("sender")?.Attribute("name"); }
        }

        public string SenderEmailAddress
        {
            get { return (string)element.Element("sender")?.Attribute("address"); }
        }

        public DateTime DeliveryTime
        {
            get
            {
                var delivered = (string)element.Attribute("delivered");
                return delivered == null
                    ? DateTime.MinValue
                    : XmlConvert.ToDateTime(delivered, XmlDateTimeSerializationMode.Unspecified);
            }
        }

        public List<MapiRecipient> Recipients
        {
            get
            {
                return element.Elements("recipient").Select(r => new MapiRecipient
                {
                    DisplayName = (string)r.Attribute("name"),
                    EmailAddress = (string)r.Attribute("address"),
                    RecipientType = (string)r.Attribute("type") == "Cc" ? MapiRecipientType.MAPI_CC
                        : (string)r.Attribute("type") == "Bcc" ? MapiRecipientType.MAPI_BCC
                        : MapiRecipientType.MAPI_TO
                }).ToList();
            }
        }
    }
}

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox,
        SentItems,
        DeletedItems,
        Drafts,
        Contacts,
        Journal,
        Notes
    }

    public class PersonalStorage : IDisposable
    {
        private readonly string path;
        private readonly XDocument document;
        private readonly bool writable;

        private PersonalStorage(string path, XDocument document, bool writable)
        {
            this.path = path;
            this.document = document;
            this.writable = writable;
        }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var root = new XElement("store", new XAttribute("name", Path.GetFileNameWithoutExtension(path)));
            return new PersonalStorage(path, new XDocument(root), true);
        }

        public static PersonalStorage FromFile(string path)
        {
            return FromFile(path, false);
        }

        public static PersonalStorage FromFile(string path, bool writable)
        {
            return new PersonalStorage(path, XDocument.Load(path), writable);
        }

        public MessageStore Store
        {
            get { return new MessageStore(document.Root); }
        }

        public FolderInfo RootFolder
        {
            get { return new FolderInfo(document.Root); }
        }

        /// <summary>Adds a top folder of the given kind; throws when a folder of that name is there.</summary>
        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder kind)
        {
            if (RootFolder.EnumerateFolders().Any(f => f.DisplayName == name))
            {
                throw new InvalidOperationException("A folder named " + name + " is already there.");
            }

            var containerClass = kind == StandardIpmFolder.Contacts ? "IPF.Contact"
                : kind == StandardIpmFolder.Journal ? "IPF.Journal"
                : kind == StandardIpmFolder.Notes ? "IPF.StickyNote"
                : "IPF.Note";
            return RootFolder.AddSubFolder(name, containerClass);
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            return new MapiMessage(new XElement(messageInfo.element));
        }

        /// <summary>Writes the file when the store was created or opened writable.</summary>
        public void Dispose()
        {
            if (writable)
            {
                document.Save(path);
            }
        }
    }

    public class MessageStore
    {
        private readonly XElement element;

        internal MessageStore(XElement element)
        {
            this.element = element;
        }

        public void ChangeDisplayName(string name)
        {
            element.SetAttributeValue("name", name);
        }
    }

    public class FolderInfo
    {
        private readonly XElement element;

        internal FolderInfo(XElement element)
        {
            this.element = element;
        }

        public string DisplayName
        {
            get { return (string)element.Attribute("name"); }
        }

        public string ContainerClass
        {
            get { return (string)element.Attribute("class") ?? ""; }
        }

        /// <summary>The folder names below the root, joined by a backslash.</summary>
        public string RetrieveFullPath()
        {
            return string.Join("\\", element.AncestorsAndSelf("folder").Reverse()
                .Select(f => (string)f.Attribute("name")));
        }

        public List<FolderInfo> GetSubFolders()
        {
            return EnumerateFolders().ToList();
        }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return element.Elements("folder").Select(f => new FolderInfo(f));
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            var folder = new XElement("folder", new XAttribute("name", name),
                new XAttribute("class", containerClass));
            element.Add(folder);
            return new FolderInfo(folder);
        }

        /// <summary>The folder's messages; the flag is taken as the program passes it.</summary>
        public MessageInfoCollection GetContents(bool withProperties)
        {
            var contents = new MessageInfoCollection();
            contents.AddRange(element.Elements("message").Select(m => new MessageInfo(m)));
            return contents;
        }

        /// <summary>Stores a copy of the message in this folder.</summary>
        public void AddMessage(MapiMessage message)
        {
            element.Add(new XElement(message.element));
        }
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
    }

    public class MessageInfo
    {
        internal readonly XElement element;

        internal MessageInfo(XElement element)
        {
            this.element = element;
            var size = Encoding.UTF8.GetByteCount(element.ToString(SaveOptions.DisableFormatting));
            Properties = new Dictionary<long, MapiProperty>
            {
                { MapiPropertyTag.PR_MESSAGE_SIZE, new MapiProperty(size) }
            };
        }

        public Dictionary<long, MapiProperty> Properties { get; private set; }
    }
}
