/*
 * Gives each thread its own Random, seeded from the tick count at start plus an atomic increment
 * so threads get distinct seeds.
 */
using System;
using System.Security.Cryptography;
using System.Threading;

namespace ZALTEVAN.Core.ServiceDiscovery.ClusterProviders {

    public static class ThreadLocalRandom {

		static int _seed = Environment.TickCount;

        static ThreadLocal<Random> _rng = new ThreadLocal<Random>(() => new Random(Interlocked.Increment(ref _seed)));

        public static Random Current { get { return _rng.Value; } }
    }

}
