/*
 * Returns the stored time-zone shifts as a TZShiftList, either all of them or only those with
 * chosen ids. Storage exceptions become failed tasks, and nothing is logged.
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
    public class GetTZShiftList : IService<Nothing, TZShiftList>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetTZShiftList(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZShiftList> Apply(Nothing nothing)
        {
            try
            {
                return Tasks.FromResult<TZShiftList>(new TZShiftList(_storage.GetAllTZShifts()));
            }
            catch(Exception x)
            {
                return TaskFailed.FromException<TZShiftList>(x);
            }
        }

        public Task<TZShiftList> Apply(IEnumerable<TZShift_Id> ids)
        {
            try
            {
                // Loads every shift and keeps those whose Id is in ids, so the result follows
                // storage order, an empty ids gives an empty list, and a repeated id adds no
                // duplicate; e.g. ids {3, 3, 7} over shifts 1 to 5 gives only shift 3.
                return Tasks.FromResult<TZShiftList>(new TZShiftList(_storage.GetAllTZShifts().Where(value => ids.Contains(value.Id))));
            }
            catch (Exception x)
            {
                return TaskFailed.FromException<TZShiftList>(x);
            }
        }

        public void Dispose()
        {
            _storage.Dispose();
        }
    }
}
