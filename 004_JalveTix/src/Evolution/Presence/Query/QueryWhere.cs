/*
 * Query carrying an in-memory predicate over string-keyed view pairs, whose result is a sequence
 * of such pairs; the predicate is fixed at construction.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;

namespace Evolution.Presence.Query
{
  public class QueryWhere<TViewInstance> : JalveTix.Query.IQuery<IEnumerable<KeyValuePair<string, TViewInstance>>>
  {
    public Func<KeyValuePair<string, TViewInstance>, bool> Condition { get; protected set; }

    public QueryWhere(Func<KeyValuePair<string, TViewInstance>, bool> cond)
    {
      this.Condition = cond;
    }
  }
}
