namespace MultiGas.Common
{
    public class LanguageItem
    {
        /// <summary>
        /// 中文 菜单文本之类的
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 英文 或 其他语言
        /// </summary>
        public string Value { get; set; }
        public LanguageItem()
        {

        }
    }
}
