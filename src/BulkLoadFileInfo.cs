/*
 * Holds one file path and works out the rest from it on each read: the display name, whether it is
 * a workbook or XML, whether it is missing or read-only, and its directory. Comments and the
 * import-XML flag are stored values that this class never sets itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public class BulkloadFileInfo
	{
		public BulkloadFileInfo(string filePath)
		{
			this.fullFileName = filePath;
		}

		public override string ToString()
		{
			return this.Name;
		}

		public string Comments
		{
			get
			{
				return comments;
			}
			set
			{
				comments = value;
			}
		}

		public bool HasComments
		{
			get
			{
				return comments != null;
			}
		}

		public bool SupportsImportXmlFile
		{
			get
			{
				return supportsImportXmlFile;
			}
			set
			{
				supportsImportXmlFile = value;
			}
		}

		public string Name
		{
			get
			{
				return Path.GetFileName(fullFileName);
			}
		}

		public BulkloadFileType Type
		{
			get
			{
				string extension = Path.GetExtension(fullFileName).ToLower();
				BulkloadFileType result;
				// The extension is lowercased, so "Book.XLSM" counts as a workbook; any other
				// extension, including none, is treated as XML.
				if (extension == ".xls" || extension == ".xlsm")
				{
					result = BulkloadFileType.Workbook;
				}
				else
				{
					result = BulkloadFileType.Xml;
				}
				return result;
			}
		}

		public bool Is2013Workbook
		{
			get
			{
				// Only ".xlsm" counts here; ".xls" workbooks return false.
				return Type == BulkloadFileType.Workbook && Path.GetExtension(fullFileName).ToLower() == ".xlsm";
			}
		}

		public BulkloadFileStatus Status
		{
			get
			{
				BulkloadFileStatus result = BulkloadFileStatus.Writeable;
				// Each read checks the disk: a missing file is DoesNotExist, and otherwise the
				// file is ReadOnly only when that attribute bit is set.
				if (File.Exists(fullFileName))
				{
					FileAttributes attributes = File.GetAttributes(fullFileName);
					if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						result = BulkloadFileStatus.ReadOnly;
					}
				}
				else
				{
					result = BulkloadFileStatus.DoesNotExist;
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the containing directory, not the file path.
		/// </summary>
		public string FullPath
		{
			get
			{
				return Path.GetDirectoryName(fullFileName);
			}
		}

		public string FullFileName
		{
			get
			{
				return fullFileName;
			}
			set
			{
				fullFileName = value;
			}
		}

		private string fullFileName;

		private string comments;

		private bool supportsImportXmlFile;
	}
}
