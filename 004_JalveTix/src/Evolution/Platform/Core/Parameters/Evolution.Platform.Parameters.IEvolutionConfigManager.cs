/*
 * Configuration manager with a reset from optional local settings, a precedence order, a refresh
 * stream of long values, and saving of objects to an output path.
 */
namespace Evolution.Platform.Core.Parameters
{
    using System;
    using System.Collections.Generic;

    public interface IEvolutionConfigManager : ISettings
    {
        void Reset(IDictionary<string, object> local_settings = null);
        string[] Precedence { get; set; }

        IObservable<long> OnRefresh();
        void Save(Type t, object obj, string outputPath);
        void Save<T>(T obj, string outputPath);
    }
}
