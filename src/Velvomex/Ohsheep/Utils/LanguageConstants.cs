namespace Velvomex.Ohsheep.Utils
{
    /// <summary>
    /// Keys of the texts in the language files under Resources/Languages.
    /// </summary>
    public static class LanguageConstants
    {
        public const string GPSignInActiveUserText = "GPSignInActiveUserText";
        public const string GPSignInIAPText = "GPSignInIAPText";
        public const string GPSignInText = "GPSignInText";
        public const string NoThanks = "NoThanks";
        public const string GPSignInTitleText = "GPSignInTitleText";
        public const string GPSignInLaterDetailText = "GPSignInLaterDetailText";
    }
}
