/*
 * Holds the planned change for one file: an optional new full path, whether the change can be
 * applied, and three optional timestamps.
 */
namespace PeldaVex
{
    /// <summary>
    /// ファイル1件に対する変更内容。
    /// </summary>
    public class ChangeInfo
    {
        /// <summary>
        /// 変更後のフルパス。リネームしないならnull。
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 変更を適用できるならtrue。
        /// </summary>
        public bool Changable { get; set; }

        public DateTime? CreateDateTime { get; set; }
        public DateTime? UpdateDateTime { get; set; }
        public DateTime? AccessDateTime { get; set; }
    }
}
