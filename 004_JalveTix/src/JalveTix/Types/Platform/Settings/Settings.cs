/*
 * Declares platform options for concurrent sessions, antiforgery mode and cookie renewal, and what
 * to show when a session ends.
 */
using System;


namespace JalveTix.Types.Platform.Settings
{
    public enum EConcurrentSessionPolicy
    {
        Multiple,
        Single,
        SingleOverride
    }

    public enum EAntiforgeryMode
    {
        NONE,
        ENABLED,
        ENABLED_WITH_WHITE_LIST
    }

    public enum EAntiForgeryCookieMode
    {
        PER_SESSION,
        CHANGE_ON_SUCCESSFULL_VALIDATION
    }

    public enum EOnSessionEnd
    {
        ShowManager,
        ShowExternal
    }
}
