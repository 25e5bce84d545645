// Stands in for the outside DapperV2 library's unit of work (no registry serves it): a transaction on a
// DbContext's connection, committed by SaveChanges and rolled back when disposed unsaved.
using System;

namespace DapperV2.UnitOfWork
{
    public interface IUnitOfWork : IDisposable
    {
        void SaveChanges();
    }

    public class UnitOfWork : IUnitOfWork
    {
        private readonly DbContext _context;
        private bool _done;

        public UnitOfWork(DbContext context)
        {
            _context = context;
            _context.Transaction = _context.Connection.BeginTransaction();
        }

        public void SaveChanges()
        {
            if (_done) return;
            _context.Transaction.Commit();
            End();
        }

        public void Dispose()
        {
            if (_done) return;
            _context.Transaction.Rollback();
            End();
        }

        private void End()
        {
            _context.Transaction.Dispose();
            _context.Transaction = null;
            _done = true;
        }
    }

    public static class UnitOfWorkExtensions
    {
        public static IUnitOfWork CreateUnitOfWork(this DbContext context)
        {
            return new UnitOfWork(context);
        }
    }
}
