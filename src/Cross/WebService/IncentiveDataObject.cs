/*
 * Describes the payload of an incentive fetch: a list of entries, each carrying scheduling
 * numbers, a reward type and amount, and paired Japanese and English texts for a dialog. The
 * numeric fields are nullable, so a missing value can be detected with HasValue instead of reading
 * as zero.
 */
using System;

namespace Cross.WebService
{
    /// <summary>
    /// Json形式で受け取るデータの構造
    /// </summary>
    [Serializable]
    public class IncentiveDataObject : UtilityJsonObject
    {
        /// <summary>
        /// Null or empty when the response holds no entries; IncentiveManager checks for both
        /// before reading it.
        /// </summary>
        public Status[] list;

        public class Status
        {
            public int? id;
            public int? active_flg;
            public DateTime start_datetime;
            public DateTime end_datetime;
            public int? disp_type;
            public int? interval_type;
            public int? interval_volume;
            public int? state_code;
            public int? text_code;
            public int? is_one_time_only;
            public int? incentive_type;
            public int? incentive_volume;
            public string title;
            public string title_en;
            public string message;
            public string message_en;
            public string text_ok;
            public string text_ok_en;
            public string text_ng;
            public string text_ng_en;
            public string image_name;
            public string url;
            public string system_note;
        }
    }
}
