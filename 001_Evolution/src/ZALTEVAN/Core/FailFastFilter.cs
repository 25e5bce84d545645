/*
 * Wraps a service call with a fail-fast switch whose state is shared by every call through one
 * FailFast instance and guarded by a lock. When the inner call throws anything but
 * FailFastException, the unwrapped error and its time are recorded, the count is reset, and the
 * strategy is asked with count 0 whether to enter fail-fast mode. While in that mode each call
 * bumps the count, measures the time since that failure and asks the strategy again; if it still
 * says yes, the call is rejected with FailFastException without reaching the service.
 * FailFastPolicies supplies strategies, and the extensions put a new filter in front of a service
 * or filter.
 */
namespace ZALTEVAN.Core {
	using global::Evolution.Platform.Core;
	using ZALTEVAN.Core.Logging;
	using ZALTEVAN.Core.Logging.Extensions;
	using System;
	using System.Linq;
	using System.Threading.Tasks;

	public class FailFast<T, R> : Filter<T, R, T, R>, IDisposable {
		readonly object _lock = new object();
		ShouldFailFastPolicy _should_fail_fast;
		ILogger _logger;
		ShouldFailFastStrategy _strategy;
		int _retry_count;
		DateTime? _last_failure_time;
		Exception _last_exception;
		bool _is_fail_fast_mode;

		public FailFast( int inmediate_retries, ILogger logger ) {
			this._logger = logger.Safe();
			// Ignores the error type: with inmediate_retries 3, a failure turns the mode on, calls
			// at counts 1 and 2 are rejected, and the call at count 3 goes through; with 0 the
			// mode never turns on.
			this._should_fail_fast = () => ( retryCount, exception, delay ) => {
				delay = TimeSpan.FromMilliseconds( 0.0 );
				if( retryCount >= inmediate_retries ) {
					return false;
				}
				return true;
			};
			_strategy = _should_fail_fast();
		}

		public FailFast( ShouldFailFastPolicy fail_fast_policy, ILogger logger ) {
			this._logger = logger.Safe();
			this._should_fail_fast = fail_fast_policy;
			_strategy = _should_fail_fast();
		}

		public Task<R> Apply( T req, IService<T, R> service ) {
			return dispatch( req, service );
		}

		FailFastState GetFailFastMode() {
			lock( _lock ) {
				if( _is_fail_fast_mode ) {
					var now = DateTime.UtcNow;
					var exception = _last_exception;

					_retry_count += 1;
					var retry_count = _retry_count;
					// _last_failure_time always has a value here, because the mode is only turned
					// on in the catch below after the time is set.
					var delay = now - _last_failure_time.Value;

					_is_fail_fast_mode = _strategy( retry_count, _last_exception, delay );
				}

				// A snapshot built inside the lock, so the log message sees one consistent set of
				// values.
				return new FailFastState( _retry_count, _last_failure_time, _last_exception, _is_fail_fast_mode );
			}
		}

		async Task<R> dispatch( T req, IService<T, R> service_to ) {
			var corr = req as IHaveCorrelationId;
			var addr = service_to as IHaveAddress;

			var correlation_id = corr == null ? "unk" : corr.CorrelationId;
			var address = addr == null ? "unk" : addr.Address;

			try {
				Exception inner_error = null;
				var inner_retries = 0;

				var ff_mode = GetFailFastMode();

				if( ff_mode.IsFailFastMode ) {
					var failfast_message = string.Format( "failfast on! FASTFAIL count: {0}, started_at: {1}, error: {2}, address:{3}, correlation: {4}",
						ff_mode.RetryCount, ff_mode.LastFailureTime, ff_mode.LastException, address, correlation_id );

					_logger.Debug( failfast_message );

					throw new FailFastException( failfast_message, inner_error, inner_retries );
				}

				_logger.Debug( "failfast is off: GO address:{0}, correlation: {1}", address, correlation_id );
				return await service_to.Apply( req );
			} catch( FailFastException ) {
				throw;
			} catch( Exception ex ) {
				lock( _lock ) {
					// One level of wrapping is removed, so the policies judge the inner error
					// rather than its wrapper.
					_last_exception = ex.InnerException == null ? ex : ex.InnerException;
					_retry_count = 0;
					_last_failure_time = DateTime.UtcNow;
					_is_fail_fast_mode = _strategy( 0, _last_exception, TimeSpan.FromMilliseconds( 0.0 ) );
				}
				throw;
			}
		}

        public void Dispose() {

        }
    }

	class FailFastState {
		public int RetryCount { get; protected set; }
		public DateTime? LastFailureTime { get; protected set; }
		public Exception LastException { get; protected set; }
		public bool IsFailFastMode { get; protected set; }

		public FailFastState( int retry_count, DateTime? last_failure_time, Exception last_exception, bool is_failfast_mode ) {
			RetryCount = retry_count;
			LastFailureTime = last_failure_time;
			LastException = last_exception;
			IsFailFastMode = is_failfast_mode;
		}
	}

	public static class FailFastPolicies {

		static Type[] allowed_errors = new Type[] {
			typeof(System.Net.WebException),
			typeof(System.Net.Http.HttpRequestException),
			typeof(System.Net.Sockets.SocketException)
		};

		public static ShouldFailFastPolicy NoFailFast() {
			return () => ( retryCount, exception, retryInterval ) => {
				return false;
			};
		}

		public static bool IsErrorAllowedToFailFast( Exception error ) {
			var error_type = error.GetType();
			// Exact type match: subclasses of the listed types do not qualify, and any other error
			// keeps the filter out of fail-fast mode.
			return allowed_errors.Any( err => err == error_type );
		}

		public static ShouldFailFastPolicy FailFastByCounter( int max_retries ) {
			return () => ( retryCount, exception, delay ) => {
				if( !IsErrorAllowedToFailFast( exception ) ) {
					return false;
				}

				if( retryCount < 0 ) {
					retryCount = 0;
				}

				if( retryCount < max_retries ) {
					return true;
				}

				return false;
			};
		}

		public static ShouldFailFastPolicy FailFastUntilDeadline( TimeSpan deadline, int max_retries ) {
			return () => ( retryCount, exception, delay ) => {
				if( !IsErrorAllowedToFailFast( exception ) ) {
					return false;
				}

				if( retryCount < 0 ) {
					retryCount = 0;
				}

				// delay is the time since the last failure; with deadline 5 s and max_retries 10,
				// calls at counts 1 to 9 within 5 s are rejected and the next one goes through.
				if( retryCount < max_retries && delay < deadline ) {
					return true;
				}
				return false;
			};
		}
	}

	public static class FailFastFilterExtensions {
		public static IService<T, R> WithFailFast<T, R>( this IService<T, R> service, ShouldFailFastPolicy policy, ILogger logger ) {
			var filter = new FailFast<T, R>( policy, logger );
			return filter.AndThen( service );
		}

		public static IService<T, R> WithFailFast<T, R>( this IService<T, R> service, TimeSpan delay, int max_retries, ILogger logger ) {
			var ff = new FailFast<T, R>( FailFastPolicies.FailFastUntilDeadline( delay, max_retries ), logger );
			return ff.AndThen( service );
		}

		public static IService<T, R> WithFailFast<T, R>( this IService<T, R> service, TimeSpan delay, ILogger logger ) {
			// Int32.MaxValue leaves the deadline as the only limit.
			var ff = new FailFast<T, R>( FailFastPolicies.FailFastUntilDeadline( delay, Int32.MaxValue ), logger );
			return ff.AndThen( service );
		}

		public static Filter<T, R, T, R> WithFailFast<T, R>( this Filter<T, R, T, R> filter, ShouldFailFastPolicy policy, ILogger logger ) {
			var ff = new FailFast<T, R>( policy, logger );
			return ff.AndThen( filter );
		}

		public static Filter<T, R, T, R> WithFailFast<T, R>( this Filter<T, R, T, R> filter, TimeSpan delay, int max_retries, ILogger logger ) {
			return filter.WithFailFast( FailFastPolicies.FailFastUntilDeadline( delay, max_retries ), logger );
		}

		public static Filter<T, R, T, R> WithFailFast<T, R>( this Filter<T, R, T, R> filter, TimeSpan delay, ILogger logger ) {
			return filter.WithFailFast( FailFastPolicies.FailFastUntilDeadline( delay, Int32.MaxValue ), logger );
		}
	}
}
