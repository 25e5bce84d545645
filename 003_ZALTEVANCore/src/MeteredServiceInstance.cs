/*
 * Keeps a running quality score for one service instance as exponentially weighted averages, with
 * each new outcome weighted by 0.1. Success, failure and ignore calls update the indices under one
 * lock, and SLA reports their ratio.
 */
using JalveTix.Types.Platform.ServiceDiscovery;

namespace ZALTEVAN.Core
{
    public class MeteredServiceInstance
    {
        // variables
        private object _lock = new object();
        private double _success_index;
        private double _busy_index;
        private double _sla;
        private double _alpha;
        private double _one_minus_alpha;
        private readonly double epsilon = 0.01;

        // properties
        public ServiceInstance ServiceInstance { get; protected set; }
        public double SLA { get { lock (_lock) { return _sla; } } }

        // constructors
        public MeteredServiceInstance(ServiceInstance instance)
        {
            // set the properties
            ServiceInstance = instance;

            // set the initial values
            _success_index = 0.5;
            _busy_index = 0.5;
            // Both indices start at 0.5, so SLA begins at their ratio, 1.0.
            _sla = 1.0;
            _alpha = 0.1;
            _one_minus_alpha = 1.0 - _alpha;
        }

        // public api
        public void OnSucceeded()
        {
            lock (_lock)
            {
                _busy_index = _alpha + (_one_minus_alpha * _busy_index);
                _success_index = _alpha + (_one_minus_alpha * _success_index);
                // From the start values, one success gives 0.1 + 0.9 × 0.5 = 0.55 for both
                // indices, keeping SLA at 1.0.
                _sla = _success_index / _busy_index;
            }
        }

        public void OnFailed()
        {
            lock (_lock)
            {
                _busy_index = _alpha + (_one_minus_alpha * _busy_index);
                // One failure from the start gives success 0.45 over busy 0.55, an SLA of about
                // 0.82.
                _success_index = (_one_minus_alpha * _success_index);
                _sla = _success_index / _busy_index;
            }
        }

        public void OnIgnored()
        {
            lock (_lock)
            {
                _busy_index = (_one_minus_alpha * _busy_index);
                // Repeated ignores shrink the busy index toward zero; the 0.01 floor keeps the
                // division finite.
                if (_busy_index < epsilon) { _busy_index = epsilon; }
                _sla = _success_index / _busy_index;
            }
        }
    }
}
