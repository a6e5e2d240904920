namespace IXRIRIX.Common.Localization
{
    /// <summary>
    /// A text in the user's language. There is no catalogue, so the translation is the text as
    /// it is.
    /// </summary>
    public struct TranslatedString
    {
        private readonly string _text;

        public TranslatedString(string text)
        {
            this._text = text;
        }

        public static explicit operator TranslatedString(string text) => new TranslatedString(text);

        public static explicit operator string(TranslatedString value) => value.ToString();

        public override string ToString() => this._text ?? string.Empty;
    }
}
