/*
 * Accumulates ResponseDictionary items in one instance-owned list that callers add to singly or in
 * batches, clear, and read back.
 */
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.ContextServices
{
    public class ResponseDictionaryService
    {

        List<ResponseDictionary> listResponseDictionary = new List<ResponseDictionary>();

        public void SetResponse(ResponseDictionary response)
        {
            listResponseDictionary.Add(response);
        }

        public void SetResponse(List<ResponseDictionary> response)
        {
            listResponseDictionary.AddRange(response);
        }

        public void Clear()
        {
            listResponseDictionary.Clear();
        }
        public List<ResponseDictionary> GetAllResponse()
        { 
            // Returns the live list itself, so changes callers make to it change this service's
            // contents.
            return this.listResponseDictionary;
        }

    }
}
