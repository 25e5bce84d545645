/*
 * Builds an IoC container through a fluent chain. Configure.Begin wraps a given or new Container
 * in a PlatformEnvironmentConfigurer, whose Logging and Options calls run the caller's callback at
 * once and then return the configurer so calls can be chained. Each callback gets a helper bound
 * to that same container: logger helpers register one logger instance under two contracts, and
 * service configurers register factories. Service configurers also share the single Options object
 * owned by the PlatformEnvironmentConfigurer. Build returns the container that was filled along
 * the way.
 */
using System;
using System.Linq;
using Config = Evolution.Platform;
using Evolution.Platform.Core.IoC.Funq;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core;

namespace Evolution.Platform
{
	public class Configure
	{
		public static PlatformEnvironmentConfigurer Begin(Container container = null)
		{
			// Passing an existing container lets several configuration chains add to the same
			// registrations.
			var theContainer = container ?? new Container();
			return new PlatformEnvironmentConfigurer(theContainer);
		}
	}

	public class Options
	{
		public Options()
		{
			// This worker count applies until an options callback changes it.
			NumberOfWorkers = 10;
		}
		
		public int NumberOfWorkers { get; set; }
	}

	public class PlatformEnvironmentConfigurer
	{
		private Container _container;
		public Container Container { get { return _container; } }

		/// <summary>
		/// Created once per configurer, and every options and service configurer made from this
		/// configurer receives this same object.
		/// </summary>
		private readonly Options _options = new Options();

		internal PlatformEnvironmentConfigurer(Container container)
		{
			_container = container;
		}

		public PlatformEnvironmentConfigurer Logging(Action<PlatformEnvironmentLoggerConfigurer> configurer)
		{
				// The callback runs synchronously, so its registrations are in the container
				// before the chain continues.
				configurer(new PlatformEnvironmentLoggerConfigurer(_container));
				return this;
		}

		public PlatformEnvironmentConfigurer Options(Action<PlatformEnvironmentOptionsConfigurer> configurer)
		{
				configurer(new PlatformEnvironmentOptionsConfigurer(_options, _container));
				return this;
		}

		public Container Build()
		{
				return _container;
		}
	}

	public class PlatformEnvironmentLoggerConfigurer
	{
		private Container _container;

		public PlatformEnvironmentLoggerConfigurer(Container container)
		{
			_container = container;
		}

		public void Console()
		{
			Use(new ConsoleLogger());
		}

		public void Use(IContextLogger logger)
		{
			// Both lambdas capture the same object, so resolving either contract yields that one
			// instance.
			_container.Register<IContextLogger>((c) => logger);
			_container.Register<ILogger>((c) => logger);
		}

		/// <summary>
		/// With the defaults, logBytes is 1024 * 1024 * 10 = 10,485,760 bytes.
		/// </summary>
		public void UseZaltevanComunLogger(string logs_filename, int log_level, bool show_milliseconds = true, int maxLogNum = 50, int logBytes = 1024 * 1024 * 10)
		{
			Use(new ComunZALTEVANLogAdapter(logs_filename, log_level, show_milliseconds, maxLogNum, logBytes));
		}
	}

	public class PlatformEnvironmentOptionsConfigurer
	{
		private Container _container;
		private Options _options;

		public PlatformEnvironmentOptionsConfigurer(Options options, Container container)
		{
			_container = container;
			_options = options;
		}

		public StandardConfigurer<TService> GetConfigurer<TService>()
		{
			return new Config.StandardConfigurer<TService>(_options, _container);
		}

	}

	public class StandardConfigurer<TService>
	{
		private Container _container;

		private readonly Options _options;

		internal StandardConfigurer(Options options, Container container)
		{
			_container = container;
			_options = options;
		}

		public void Register(Func<Container, TService> factoryMethod, string description = null)
		{
			_container.Register(factoryMethod);
		}

		/// <summary>
		/// The new configurer shares this options object and container, so a chain can move on to
		/// another service type.
		/// </summary>
		public StandardConfigurer<TOther> OtherService<TOther>()
		{
			return new Config.StandardConfigurer<TOther>(_options, _container);
		}

	}

	public class deleteme_Configuration 
	{
		private Container _container;
		public Container Container { get { return _container; } }

		public deleteme_Configuration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Resolves a service instance from the container
		/// </summary>
		/// <typeparam name="T">Contract type of the service</typeparam>
		/// <returns>Resolved service instance</returns>
		public T ResolveService<T>() 
		{
			// Fails with an explicit message when the instance was built with a null container,
			// instead of failing inside Resolve.
			if (_container == null) throw new NullReferenceException("IoC container not initialized");

			return _container.Resolve<T>();
		}

		/// <summary>
		/// Resolves a service instance from the container
		/// </summary>
		/// <typeparam name="T">Contract type of the service</typeparam>
		/// <param name="serviceName">Name of the service to get</param>
		/// <returns>Resolved service instance</returns>
		public T ResolveService<T>(string serviceName) 
		{
			if (_container == null) throw new NullReferenceException("IoC container not initialized");

			// The lookup uses the registration name as well as the contract type.
			return _container.ResolveNamed<T>(serviceName);
		}
	}
}
