/*
 * Defines the query shapes for listing the transactions linked to one document. The request
 * carries a DocumentId and is typed as an IQuery whose result is QueryDocumentTransactions. That
 * result pairs the DocumentId with one item per transaction, each holding contact, agent,
 * transaction and state ids.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;

namespace Evolution.Queries.Transactions.V1
{
  public class QueryDocumentTransactionsReq:IQuery<QueryDocumentTransactions>
  {
    public Int64 DocumentId { get; set; }
  }

  public class QueryDocumentTransactionsItem
  {
    public Int64 ContactId { get; set; }
    public Int64 ContactAgentId { get; set; }
    public Int64 TransactionId { get; set; }
    public Int64 TransactionState { get; set; }

    /// <summary>
    /// Builds text such as "Tr:7 Cont:3 ag:12 state:2", putting the transaction id first even
    /// though ContactId is declared first.
    /// </summary>
    public string ToString()
    {
      return string.Format("Tr:{0} Cont:{1} ag:{2} state:{3}", this.TransactionId, this.ContactId, this.ContactAgentId, this.TransactionState);
    }
  }
  public class QueryDocumentTransactions
  {
    public Int64 DocumentId { get; set; }
    public List<QueryDocumentTransactionsItem> Items { get; set; }

    public QueryDocumentTransactions()
    {
      // The list starts empty, so Items is not null after the default constructor.
      Items = new List<QueryDocumentTransactionsItem>();
    }
    public QueryDocumentTransactions(long documentId, IEnumerable<QueryDocumentTransactionsItem> items)
    {
      this.DocumentId = documentId;
      // Copies the sequence into a new list, so later changes to the source do not show here; a
      // null items argument throws ArgumentNullException.
      this.Items = new List<QueryDocumentTransactionsItem>(items);
    }

  }
}
