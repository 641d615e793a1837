/*
 * Sends an install referrer value to the server once. SendReferrerTypeUser reads the value from an
 * Android Java class and returns quietly when it is null or empty. Otherwise it posts the value
 * together with the given generated id to the RegisterUser referrer endpoint. Only after a
 * successful response does it ask the Java side to remove the stored value. Each call replaces the
 * two static callback fields.
 */
using System;
using Cross;
using UnityEngine;
using JALNEDOR.Json;

namespace JALNEDOR.Referrer
{
    public static class ReferrerManager
    {
        /// <summary>
        /// Hold the callbacks handed to the request; overwritten on every send that gets past the
        /// empty check.
        /// </summary>
        static Action<JsonBase> ReferrerTypeUserRespond = null;
        static Action ReferrerTypeUserFailure = null;

        public static void SendReferrerTypeUser(string generateId)
        {
            // Errors from the Java bridge come back as an empty string, so any failure to read
            // ends the send here without a request.
            string referrerType = GetReferrerType();

            if (string.IsNullOrEmpty(referrerType))
            {
                return;
            }

            // Create Delegate
            ReferrerTypeUserRespond = (JsonBase json) =>
            {
                // Removal happens only in the success callback, so a failed request leaves the
                // stored value untouched.
                RemoveReferrerType();

                Debug.Log("ReferrerManager.SendReferrerTypeUser : Success");
            };

            ReferrerTypeUserFailure = () =>
            {
                Debug.LogError("ReferrerManager.SendReferrerTypeUser : Failure");
            };

            // The request is configured entirely through the constructor: endpoint, the two
            // callbacks, then alternating key/value pairs; the new instance is not kept.
            new JsonController<JsonBase>(Url.Referrer("RegisterUser")
                , ReferrerTypeUserRespond
                , ReferrerTypeUserFailure
                , "referrerType", referrerType
                , "generateId", generateId);
        }

        /// <summary>
        /// Any exception from creating the Java class or calling it is logged and the empty string
        /// is returned.
        /// </summary>
        static string GetReferrerType()
        {
            string referrerType = string.Empty;

            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.obveza.referrer.ReferrerReceiver"))
                {
                    referrerType = jc.CallStatic<string>("getReferrerType");
                }
            }
            catch (Exception e)
            {
                Debug.Log("ReferrerManager.GetReferrerType : " + e.ToString());
            }

            return referrerType;
        }

        /// <summary>
        /// Errors are only logged; the caller is not told whether removal worked.
        /// </summary>
        static void RemoveReferrerType()
        {
            try
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.obveza.referrer.ReferrerReceiver"))
                {
                    jc.CallStatic("removeReferrerType");
                }
            }
            catch (Exception e)
            {
                Debug.Log("ReferrerManager.RemoveReferrerType : " + e.ToString());
            }
        }
    }
}
