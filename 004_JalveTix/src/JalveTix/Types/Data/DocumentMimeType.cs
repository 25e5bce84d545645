using System;

namespace JalveTix.Types.Data
{
    [Serializable]
    public class DocumentMimeType
    {
        //Return by Evolution Services REST when there Content type was not receive in UploadDocument
        public readonly string UNKNOWN_DOC_TYPE = "";
        //Csv
        public readonly string CSV_DOC_TYPE = "";
    }
}
