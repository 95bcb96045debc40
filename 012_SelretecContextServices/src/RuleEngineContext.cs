/*
 * Lazily gives each thread its own ResponseDictionaryService.
 */
using System;
using System.Collections.Concurrent;

namespace Selretec.ContextServices
{
    public class RuleEngineContext
    {
        [ThreadStatic]
        static ResponseDictionaryService responseDictionaryService;
        public static ResponseDictionaryService ResponseDictionaryService
        {
            get {
                // The backing field is ThreadStatic, so this null check creates one service per
                // thread on first access and reuses it afterwards.
                if (responseDictionaryService==null)
                {
                    responseDictionaryService = new ResponseDictionaryService();
                }
                return responseDictionaryService; }
        }
    }
}
