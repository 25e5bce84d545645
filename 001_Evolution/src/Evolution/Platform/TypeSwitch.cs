/*
 * Dispatches an object to an action chosen by its exact runtime type, using a dictionary filled by
 * chained Case calls.
 */
using System;
using System.Collections.Generic;

namespace Evolution.Platform
{
    /// <summary>
    /// https://stackoverflow.com/questions/3485337/simplest-type-switch-statement
    /// </summary>
    public class TypeSwitch
    {
		Dictionary<Type, Action<object>> matches = new Dictionary<Type, Action<object>>();

		public TypeSwitch Case<T>(Action<T> action)
		{
			// Adding the same type twice throws.
			matches.Add(typeof(T), x => action((T)x));
			return this;
		}

		public void Switch(object x)
		{
			// Only the exact type matches: a subclass of a registered type throws
			// KeyNotFoundException here.
			matches[x.GetType()](x);
		}

		public void Switch(object x, Action<object> default_action)
		{
			var type = x.GetType();
			if (matches.ContainsKey(type))
			{
				matches[type](x);
			} else
			{
				default_action(x);
			}
		}
    }
}
