namespace MultiGas.Common
{
    /// <summary>
    /// Item model for a language entry
    /// </summary>
    public class LanguageItem
    {
        /// <summary>
        /// Key, Resource key or ID of the certain item
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Value, Resource value of the certain item
        /// </summary>
        public string Value { get; set; }
    }
}
