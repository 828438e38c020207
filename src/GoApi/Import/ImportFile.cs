/*
 * Describes a file attached to an import: its type, its file name and its content as Base64 text.
 */
using GoApi.Core;

namespace GoApi.Import
{
    public class ImportFile : DataObject
    {
        #region Constructors

        public ImportFile()
        {

        }
        #endregion

        #region Properties

        #region ImportFileType

        public ImportFileType ImportFileType { get; set; }

        #endregion

        #region FileName

        public string FileName { get; set; }

        #endregion

        #region Base64EncodedData

        /// <summary>
        /// The value is stored as given, with no encoding or checks here.
        /// </summary>
        public string Base64EncodedData { get; set; }
        #endregion
        #endregion
    }
}
