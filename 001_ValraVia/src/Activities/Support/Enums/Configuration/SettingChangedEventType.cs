/*
 * Setting-change event kinds; PhoneIn is the only one besides Unknown.
 */
namespace ValraVia.Activities.Support.Enums.Configuration
{
    public enum SettingChangedEventType
    {
        Unknown=0,
        PhoneIn=1
    }
}
