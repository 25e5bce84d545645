/*
 * Resolves web URLs, file existence and custom JSON settings for the currently configured UI
 * theme, falling back to the unthemed path when the theme has no file of its own. The theme name
 * is read from LookAndFeelConfig on every access. Theme files sit under a physical resources
 * folder and are addressed by the fixed app path "/Evolution/Resources/" plus ThemesRoot/Theme/.
 * File existence and text content are cached in ICache for 60 seconds per path, and the
 * synchronous helpers block on those async cache calls. Constructors without a physical path map
 * one through HttpContext.Current; the overloads taking a path and a ToAbsolute delegate work
 * outside a request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Settings.LookAndFeel;
using Evolution.Platform.Core.Parameters;
using Newtonsoft.Json;

namespace Evolution.Platform.Core.Web
{
    
    public class ThemeMgrCore
    {
        ILogger _logger;
        IEvolutionConfigManager _confMgr;
        ICache _cache;
        string _ThemesRoot;
        /// <summary>
        /// Prefix stripped from incoming "~/" paths in GetThemeFilePathOrDefault; an empty value
        /// means only "~/" is removed.
        /// </summary>
        string _SysThemeRoot;
        /// <summary>
        /// Lifetime given to every cache entry, so file additions, removals or edits become visible
        /// only after it expires.
        /// </summary>
        TimeSpan _cacheTS;
        string _EvoResourcesPhyPath;
        string _EvoResourcesAppPath;

        /// <summary>
        /// Read through the config manager on each access rather than stored, so every path built
        /// below uses the current value.
        /// </summary>
        public string Theme { get { return _confMgr.Get<LookAndFeelConfig>().Theme; } }
        /// <summary>
        /// Example: themesRoot "Themes" and Theme "Blue" give "Themes/Blue/".
        /// </summary>
        public string ThemePath => _ThemesRoot + "/" + Theme + "/";

        public ThemeMgrCore(string themesRoot, string sysThemeRoot, ILogger logger, IEvolutionConfigManager confMgr, ICache cache)
        {
            _logger = logger;
            _confMgr = confMgr;
            _cache = cache;

            _ThemesRoot = themesRoot;
            _SysThemeRoot = sysThemeRoot;

            _cacheTS = TimeSpan.FromSeconds(60);
            
            // Paths comunes WebServices (fijo Evolution con mayùscula de Evolution)
            _EvoResourcesAppPath = "/Evolution/Resources/";
            // HttpContext.Current is dereferenced directly, so this constructor throws
            // NullReferenceException when called outside a web request.
            _EvoResourcesPhyPath = HttpContext.Current.Server.MapPath(_EvoResourcesAppPath);
        }

        public ThemeMgrCore(string themesRoot, ILogger logger, IEvolutionConfigManager confMgr, ICache cache) :
            this(themesRoot, "", logger, confMgr, cache)
        {

        }

        public ThemeMgrCore(ILogger logger, IEvolutionConfigManager confMgr, ICache cache) :
            this("Themes", "", logger, confMgr, cache)
        {

        }

        public string GetThemeFilePath(string relativeUrl) // relativeUrl debe ser un path desde e Resources/{Theme}
        {
            // Replace removes every "~/" occurrence, not only a leading one. Example:
            // "~/img/logo.png" becomes "/Evolution/Resources/Themes/Blue/img/logo.png" before
            // ToAbsolute. No existence check is made.
            relativeUrl = relativeUrl.Replace("~/", ""); // Path fisico y el cliente trae ~/
            return VirtualPathUtility.ToAbsolute(_EvoResourcesAppPath + ThemePath + relativeUrl);
        }

        public string GetThemeFilePathOrDefault(string fileUrlPath)
        {
            string relativePath;
            
            // Example: with _SysThemeRoot "Sys", "~/Sys/img/a.png" becomes "img/a.png", which is
            // then looked up inside the theme folder.
            if (string.IsNullOrEmpty(_SysThemeRoot))
                relativePath = fileUrlPath.Replace("~/", "");
            else
                relativePath = fileUrlPath.Replace("~/" + _SysThemeRoot + "/", "");

            // Any failure of the themed lookup is logged at trace level and treated as "not
            // themed", so the caller still gets the plain path.
            try
            {
                string fileThemePath;

                if (TryGetThemeFilePath(relativePath, out fileThemePath))
                    return fileThemePath;
            }
            catch (Exception e)
            {
                _logger.Trace("Exception reading {0}. ex:{1}", fileUrlPath, e.Message);
            }

            // Lo que nos traen tiene un Tilde y es un path fisico. Lo que necesitamos
            // es que se transforme en un path accesible vía web.

            if (!fileUrlPath.StartsWith("~/"))
            {
                _logger.Trace("GetThemeFilePathOrDefault: Url relativa detectada {0}", fileUrlPath);
                return VirtualPathUtility.ToAbsolute("~/" + fileUrlPath);
            }

            // The fallback URL is built from the path as given, not from the stripped relative
            // path.
            return VirtualPathUtility.ToAbsolute(fileUrlPath);
        }

        /// <summary>
        /// Returns true with a web URL only when the file exists under the physical theme folder.
        /// It returns false with an empty string when the theme name is empty, the file is missing,
        /// or the check throws.
        /// </summary>
        public bool TryGetThemeFilePath(string filePath, out string fileThemePath)
        {
            fileThemePath = string.Empty;
            string relativePath = filePath.Replace("~/", "");

            // Verificamos si existe filePath en el theme

            if (string.IsNullOrEmpty(Theme))
                return false;

            string themePath = ThemePath;
            // Example: physical root "C:\site\Evolution\Resources\" with "Themes/Blue/" and
            // "img/a.png" is the path checked on disk.
            string absolutePath = _EvoResourcesPhyPath + themePath + relativePath;

            try
            {
                // A cached "false" lasts up to 60 seconds, so a file added to the theme is picked
                // up only after that entry expires.
                if (FileExistsCache(absolutePath))
                {
                    fileThemePath = VirtualPathUtility.ToAbsolute(_EvoResourcesAppPath + themePath + relativePath);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Trace("Exception checking img {0}. ex:{1}", absolutePath, e.Message);
            }
            return false;
        }

        /// <summary>
        /// The "ReadTextFileResult." key prefix keeps content entries apart from the "FileExists."
        /// entries for the same path. A missing file is cached too, as Exists = false with null
        /// Content.
        /// </summary>
        async Task<ReadTextFileResult> GetFileFromCacheAsync(string filePath)
        {
            try
            {
                var resp = await _cache.GetOrFetchObject("ReadTextFileResult." + filePath, async () =>
                {
                    ReadTextFileResult res = new ReadTextFileResult();

                    if(FileExistsCache(filePath))
                    {
                        res.Exists = true;
                        res.Content = File.ReadAllText(filePath);
                    }
                    else
                        res.Exists = false;

                    return res;
                }, DateTimeOffset.Now.AddSeconds(_cacheTS.TotalSeconds));
                return resp;
            }
            catch (Exception e)
            {
                _logger.Trace("Exception checking {0}. ex:{1}", filePath, e.Message);
                // The exception is rethrown after logging. TryGetDTOFromFile catches it and turns
                // it into a false result.
                throw;
            }
        }

        async Task<bool> FileExistsCacheAsync(string filePath)
        {
            try
            {
                // The async lambda has no await; it wraps the File.Exists result in a completed
                // task for the cache.
                return await _cache.GetOrFetchObject("FileExists." + filePath, async () => File.Exists(filePath), DateTimeOffset.Now.AddSeconds(_cacheTS.TotalSeconds));
            }
            catch (Exception e)
            {
                _logger.Trace("Exception checking {0}. ex:{1}", filePath, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Takes the physical resources path directly instead of mapping it, so no HttpContext is
        /// needed.
        /// </summary>
        public ThemeMgrCore(string themesRoot, string sysThemeRoot, ILogger logger, IEvolutionConfigManager confMgr, ICache cache, string evoResourcesPhyPath)
        {
            _logger = logger;
            _confMgr = confMgr;
            _cache = cache;

            _ThemesRoot = themesRoot;
            _SysThemeRoot = sysThemeRoot;

            _cacheTS = TimeSpan.FromSeconds(60);

            // Paths comunes WebServices (fijo Evolution con mayùscula de Evolution)
            _EvoResourcesAppPath = "/Evolution/Resources/";
            _EvoResourcesPhyPath = evoResourcesPhyPath;
        }

        public ThemeMgrCore(string themesRoot, ILogger logger, IEvolutionConfigManager confMgr, ICache cache, string evoResourcesPhyPath) :
            this(themesRoot, "", logger, confMgr, cache, evoResourcesPhyPath)
        {

        }

        public ThemeMgrCore(ILogger logger, IEvolutionConfigManager confMgr, ICache cache, string evoResourcesPhyPath) :
            this ("Themes", "", logger, confMgr, cache, evoResourcesPhyPath)
        {
            
        }

        /// <summary>
        /// Returns default colours when no custom file can be read; otherwise it returns whatever
        /// the JSON produced.
        /// </summary>
        public Colours GetColours()
        {
            var custom = GetCustom();

            if (custom == null)
            {
                return new Colours();
            }

            return custom.Colours;
        }

        /// <summary>
        /// Returns null when there is no readable custom file, the key is absent, or its value is
        /// null.
        /// </summary>
        public string GetString(string str)
        {
            var custom = GetCustom();

            if (custom != null && custom.Strings.ContainsKey(str) && custom.Strings[str] != null)
            {
                return custom.Strings[str];
            }

            return null;
        }

        /// <summary>
        /// Same lookup as the overload above, but the caller supplies the URL conversion. This lets
        /// it run without VirtualPathUtility's request context.
        /// </summary>
        public bool TryGetThemeFilePath(string filePath, out string fileThemePath, Func<string, string> ToAbsolute)
        {
            fileThemePath = string.Empty;
            string relativePath = filePath.Replace("~/", "");

            // Verificamos si existe filePath en el theme

            if (string.IsNullOrEmpty(Theme))
                return false;

            string themePath = ThemePath;
            string absolutePath = _EvoResourcesPhyPath + themePath + relativePath;

            try
            {
                if (FileExistsCache(absolutePath))
                {
                    fileThemePath = ToAbsolute(_EvoResourcesAppPath + themePath + relativePath);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Trace("Exception checking img {0}. ex:{1}", absolutePath, e.Message);
            }
            return false;
        }

        /// <summary>
        /// The language comes from the current thread's UI culture. Example: "de-DE" yields
        /// "custom.de.json" in the theme folder; if that file is missing or unparsable,
        /// "custom.json" is tried, and null results if both fail.
        /// </summary>
        public CustomDTO GetCustom()
        {
            var lang = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            var themePath = ThemePath;
            var evoResources = _EvoResourcesPhyPath;

            var customFilePath = evoResources + themePath + "custom." + lang + ".json";
            var defaultFilePath = evoResources + themePath + "custom.json";

            CustomDTO custom = null;
            if (TryGetDTOFromFile(customFilePath, out custom))
            {
                return custom;
            }

            TryGetDTOFromFile(defaultFilePath, out custom);
            return custom;
        }

        /// <summary>
        /// Any failure in the cache lookup, file read or JSON parse is logged and reported as false
        /// with default(T). Only the file text is cached, so deserialization runs on every call.
        /// </summary>
        bool TryGetDTOFromFile<T>(string filePath, out T dto)
        {
            try
            {
                var file = GetFileFromCache(filePath);
                if (file.Exists)
                {
                    dto = JsonConvert.DeserializeObject<T>(file.Content);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Trace("Exception reading {0}. ex:{1}", filePath, e.Message);
            }

            dto = default(T);
            return false;
        }

        public string GetThemeFilePath(string relativeUrl, Func<string, string> ToAbsolute) // relativeUrl debe ser un path desde e Resources/{Theme}
        {
            relativeUrl = relativeUrl.Replace("~/", ""); // Path fisico y el cliente trae ~/
            return ToAbsolute(_EvoResourcesAppPath + ThemePath + relativeUrl);
        }

        /// <summary>
        /// Mirrors the HttpContext-based overload, passing the caller's ToAbsolute to both the
        /// themed lookup and the fallback.
        /// </summary>
        public string GetThemeFilePathOrDefault(string fileUrlPath, Func<string, string> ToAbsolute)
        {
            string relativePath;

            if (string.IsNullOrEmpty(_SysThemeRoot))
                relativePath = fileUrlPath.Replace("~/", "");
            else
                relativePath = fileUrlPath.Replace("~/" + _SysThemeRoot + "/", "");

            try
            {
                string fileThemePath;

                if (TryGetThemeFilePath(relativePath, out fileThemePath, (path) => 
                    ToAbsolute(path))
                    )
                    return fileThemePath;
            }
            catch (Exception e)
            {
                _logger.Trace("Exception reading {0}. ex:{1}", fileUrlPath, e.Message);
            }

            // Lo que nos traen tiene un Tilde y es un path fisico. Lo que necesitamos
            // es que se transforme en un path accesible vía web.

            if (!fileUrlPath.StartsWith("~/"))
            {
                _logger.Trace("GetThemeFilePathOrDefault: Url relativa detectada {0}", fileUrlPath);
                return ToAbsolute("~/" + fileUrlPath);
            }

            return ToAbsolute(fileUrlPath);
        }

        /// <summary>
        /// Task.Run starts the async lookup on the thread pool, so its continuations do not need
        /// the caller's synchronization context, which the blocked caller holds. GetResult rethrows
        /// the original exception rather than an AggregateException.
        /// </summary>
        private bool FileExistsCache(string filePath)
        {
            return Task.Run(() => FileExistsCacheAsync(filePath)).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        ReadTextFileResult GetFileFromCache(string filePath)
        {
            return Task.Run(() => GetFileFromCacheAsync(filePath)).ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Shape of the custom JSON file. Members the JSON omits keep the constructor's defaults;
    /// Strings is a public field, which Json.NET fills like a property.
    /// </summary>
    public class CustomDTO
    {
        public Colours Colours { get; set; }
        public Dictionary<string, string> Strings;

        public CustomDTO()
        {
            this.Colours = new Colours();
            this.Strings = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// Default colour strings used for any colour the custom JSON does not set.
    /// </summary>
    public class Colours
    {
        public string Title { get; set; }
        public string Pair { get; set; }
        public string Unpair { get; set; }
        public string EndSubgroup { get; set; }
        public string EndGroup { get; set; }

        public Colours()
        {
            Title = "#2F82E1";
            Pair = "#FFFFFF";
            Unpair = "#FFFFFF";
            EndGroup = "#c2c2c2";
            EndSubgroup = "#e3e3e3";
        }
    }

    public class ReadTextFileResult
    {
        public bool Exists { get; set; }
        public string Content { get; set; }
    }
}
