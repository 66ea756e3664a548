/*
 * Fills the base class's token with the friendly build version from the app config.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionText : ReplaceTokenInLocalisedText
{
    protected override string GetReplacementString()
    {
        return App.appConfig.buildVersionFriendly;
    }
}
