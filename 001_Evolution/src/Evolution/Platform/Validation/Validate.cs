/*
 * Begin starts a validation chain with null. The extension methods create a Validation only when a
 * check fails, so a null result means every check passed. Exceptions are added under a lock.
 */
using System.Collections.Generic;
using System;

namespace Evolution.Platform.Validation
{
    public static class Validate
    {
        public static Evolution.Platform.Validation.Validation Begin() {
            return null;
        }

    }

	/// <summary>
	/// https://stackoverflow.com/questions/21760042/what-is-difference-between-aggregateexception-and-innerexceptions
	/// </summary>
	public class Validation
	{
		private List<Exception> m_Exceptions;

		public Validation()
		{
			m_Exceptions = new List<Exception>( 1 );
		}

		public IEnumerable<Exception> Exceptions
		{
			// Returns a read-only wrapper over the live list, so later additions show through it.
			get { return m_Exceptions.AsReadOnly(); }
		}

		internal Validation AddException(Exception ex)
		{
			lock (m_Exceptions)
			{
				m_Exceptions.Add(ex);
			}
            return this;
		}
	}
}
