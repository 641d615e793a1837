/*
 * Starts the HTTP request that fetches incentive entries and returns the result through callbacks.
 * Every overload ends in the four-argument form. That form joins the requested ids, builds the
 * operation through JsonManager and starts it before returning, so callers always receive a
 * request that is already running. The single-callback form parses the response into an
 * IncentiveDataObject and hands it to the caller.
 */
using System;

namespace Cross.WebService
{
    public class IncentiveService
    {
        private const bool UpdateIncentiveTable = false;

        /// <summary>
        /// Json形式での電文取得結果
        /// </summary>
        public static IncentiveDataObject IncentiveDataObject
        {
            get;
            private set;
        }

        public static bool IsConnect
        {
            get;
            set;
        }

        public static JsonOperation LoadIncentive()
        {
            return LoadIncentive(null);
        }

        public static JsonOperation LoadIncentive(Action<IncentiveDataObject> result)
        {
            // This is passed as the finally action, so it runs whatever the outcome; a null
            // operation gives the callback a null object.
            Action<JsonOperation> success = jo =>
            {
                IncentiveDataObject incentiveDataObject = jo != null ? jo.GetJson<IncentiveDataObject>() : null;

                // IEnumerator で結果を返せない場合はコールバックメソッドを呼ぶ
                if (result != null)
                {
                    result(incentiveDataObject);
                }

                return;
            };

            return LoadIncentive(null, null, success);
        }

        public static JsonOperation LoadIncentive(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            // A null literal for the params argument arrives as a null array, which the next
            // method treats as no ids.
            return LoadIncentive(success, failure, @finally, null);
        }

        public static JsonOperation LoadIncentive(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            // Ids are joined with underscores, so {3, 7, 12} becomes "3_7_12"; with no ids the
            // string stays empty and is still sent as the id parameter.
            string idStr = string.Empty;
            if (id != null && id.Length > 0)
            {
                for(int i = 0, length = id.Length; i < length; i++)
                {
                    if (string.IsNullOrEmpty(idStr))
                    {
                        idStr += id[i];
                    }
                    else
                    {
                        idStr += "_" + id[i];
                    }
                }
            }
            
            JsonOperation jo = JsonManager.Create("https://incentive.example/ReversiBeginnerWeb/rest/incentive2/loadIncentive2", success, failure, @finally, new object[] 
                    { 
                        "id", idStr
                    }
                    );

            jo.Start();
            
            return jo;
        }
    }
}
