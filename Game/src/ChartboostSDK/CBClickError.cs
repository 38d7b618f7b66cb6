/*
 * Reasons a Chartboost click can fail: an invalid or unrecognized URI, an age-gate failure, or an
 * internal error.
 */
using UnityEngine;
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }
}
