/*
 * Empty marker attributes for tagging settings members. None takes arguments or holds state, so
 * each conveys meaning only by being present. With no AttributeUsage declared, each can go on any
 * target, at most once per target, and is inherited. The EditAs group names a kind of value, such
 * as a culture, connection string, URL or a dictionary with given key and value types. The
 * ConvertAs pair names a conversion shape.
 */
namespace JalveTix.Settings.Attributes 
{ 
 
 
	public class EditAsCultureAttribute : System.Attribute
	{ 
		public EditAsCultureAttribute() 
		{ 
		} 
	} 
 
 
	/// <summary>
	/// This name has no Attribute suffix, so it is applied under its full name; the same holds for
	/// the other suffix-less classes below.
	/// </summary>
	public class EditAsWorktopPolicy : System.Attribute
	{ 
		public EditAsWorktopPolicy() 
		{ 
		} 
	} 
 
 
	public class EditAsConnStringAttribute : System.Attribute
	{ 
		public EditAsConnStringAttribute() 
		{ 
		}		
	}	
	
	public class EditAsURLAttribute : System.Attribute
	{ 
		public EditAsURLAttribute() 
		{ 
		}		
	}
	
	public class EditAsDictionaryAttribute : System.Attribute
	{ 
		public EditAsDictionaryAttribute() 
		{ 
		}		
	}
	
	/// <summary>
	/// From here on, the dictionary markers spell out key and value types in their names:
	/// StringString, LongString, LongLong, and a string key mapped to a named config type.
	/// </summary>
	public class EditAsDictionaryStringString : System.Attribute
	{ 
		public EditAsDictionaryStringString() 
		{ 
		}		
	}
	
	public class EditAsDictionaryLongString : System.Attribute
	{ 
		public EditAsDictionaryLongString() 
		{ 
		}		
	}
	
	public class EditAsDictionaryLongLong : System.Attribute
	{ 
		public EditAsDictionaryLongLong() 
		{ 
		}		
	}
	
	public class EditAsDictionaryStringDBConnection : System.Attribute
	{ 
		public EditAsDictionaryStringDBConnection() 
		{ 
		}		
	}

		/// <summary>
		/// ODBC variant of the connection dictionary marker, kept as its own type so that the two
		/// can be told apart.
		/// </summary>
		public class EditAsDictionaryStringDBConnectionODBC : System.Attribute
	{ 
		public EditAsDictionaryStringDBConnectionODBC() 
		{ 
		}		
	}

	public class EditAsDictionaryStringEventStoreDatabaseConfig : System.Attribute
	{ 
		public EditAsDictionaryStringEventStoreDatabaseConfig() 
		{ 
		}		
	}

	public class EditAsDictionaryStringEvolutionJWTConfig : System.Attribute
	{ 
		public EditAsDictionaryStringEvolutionJWTConfig() 
		{ 
		}		
	}
	
	public class EditAsDictionaryStringEvoserverInstance : System.Attribute
	{ 
		public EditAsDictionaryStringEvoserverInstance() 
		{ 
		}		
	}

	public class EditAsDictionaryStringReadModelDatabaseConfig : System.Attribute
	{ 
		public EditAsDictionaryStringReadModelDatabaseConfig() 
		{ 
		}		
	}

	public class EditAsDictionaryStringServiceEndpoint : System.Attribute
	{ 
		public EditAsDictionaryStringServiceEndpoint() 
		{ 
		}		
	}

	public class EditAsDictionaryStringLoggerConfig : System.Attribute
	{ 
		public EditAsDictionaryStringLoggerConfig() 
		{ 
		}		
	}

	public class EditAsDictionaryStringTimeslotsConfig : System.Attribute
	{ 
		public EditAsDictionaryStringTimeslotsConfig() 
		{ 
		}		
	}

	public class EditAsDictionaryStringActivitiesInfoConfig : System.Attribute
	{ 
		public EditAsDictionaryStringActivitiesInfoConfig() 
		{ 
		}		
	}


	public class EditAsDictionaryStringWebAgentConfig : System.Attribute
	{ 
		public EditAsDictionaryStringWebAgentConfig() 
		{ 
		}		
	}

	public class EditAsDictionaryStringClientPushConfig : System.Attribute
	{ 
		public EditAsDictionaryStringClientPushConfig() 
		{ 
		}		
	}

	public class EditAsDictionaryStringManualServiceInstances : System.Attribute
	{ 
		public EditAsDictionaryStringManualServiceInstances() 
		{ 
		}		
	}
	
	public class ConvertAsExpandableObject : System.Attribute
	{ 
		public ConvertAsExpandableObject() 
		{ 
		}		
	}
	
	public class ConvertAsDictionary : System.Attribute
	{ 
		public ConvertAsDictionary() 
		{ 
		}		
	}
	
}
