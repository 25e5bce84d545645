/*
 * Resolves a lookup key to a time-zone shift id in two steps: it picks the best map item the
 * storage returns for the query, then asks the storage for the shift id of that item's custom name
 * and class. If either step finds nothing, the result is a failed task with KeyNotFoundException.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class LookupTZShift : IService<TZMapLookupSpecification, TZShift_Id>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public LookupTZShift(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZShift_Id> Apply(TZMapLookupSpecification query)
        {
            try
            {
                // Keeps items whose KeyLen fits within KeyToFind and takes the longest; e.g. for a
                // 5-character key, items with KeyLen 2, 4 and 7 leave the one with 4. Among equal
                // lengths, storage order decides.
                var mapResult = _storage.LookupMapItems(query)
                    .Where(it => query.KeyToFind.Length >= it.KeyLen)
                    .OrderByDescending(it => it.KeyLen)
                    .Take(1).FirstOrDefault();
                if (mapResult == null)
                    return TaskFailed.FromException<TZShift_Id>(new KeyNotFoundException("timezone not found"));
                TZShift_Id shiftResult = _storage.GetTZShift_Id_Of(mapResult.CustomName, mapResult.CustomNameClass);
                if (shiftResult == null)
                    return TaskFailed.FromException<TZShift_Id>(new KeyNotFoundException("timezone not found"));
 
                return Tasks.FromResult<TZShift_Id>(shiftResult);
            }
            catch (Exception x)
            {
                return TaskFailed.FromException<TZShift_Id>(x);
            }
        }

        /// <summary>
        /// Does nothing, so the shared storage stays open.
        /// </summary>
        public void Dispose()
        {

        }

    }
}
