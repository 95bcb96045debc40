/*
 * Implements the window document access contract without storage. Only Insert does work: it stamps
 * an identifier and a creation time on the instance it receives. Get yields a new empty list, and
 * Update and Delete return their argument as is.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;

namespace Selretec.DummyDAL
{
    public class WindowDocumentDummyDAL : IWindowDocumentDAL
    {
        public string ConnectionString { get; set; }
        public IOrmLiteDialectProvider Provider { get; set; }
        public List<WindowDocument> Get(WindowDocument windowDocument)
        {
            List<WindowDocument> windowDocuments = new List<WindowDocument>();

            return windowDocuments;
        }

        public WindowDocument Insert(WindowDocument windowDocument)
        {

            // A caller-supplied WindowDocumentId is kept, and a row key is generated only when the
            // id is null or empty.
            if (string.IsNullOrEmpty(windowDocument.WindowDocumentId))
            {
                windowDocument.WindowDocumentId = CommonHelper.GetRowKey();
            }
            // CreatedDate is overwritten on every insert, even when the caller already set it.
            windowDocument.CreatedDate = CommonHelper.GetCurrentUtcDateTime();

            return windowDocument;
        }

        public WindowDocument Update(WindowDocument windowDocument)
        {

            return windowDocument;
        }

        public WindowDocument Delete(WindowDocument windowDocument)
        {
            return windowDocument;
        }
    }

}
