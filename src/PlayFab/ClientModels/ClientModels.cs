/*
 * Result payloads for PlayFab user data calls, each carrying the data version, and for reads also
 * the records keyed by name.
 */
using System;
using System.Collections.Generic;
using PlayFab.SharedModels;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class UpdateUserDataResult : PlayFabResultCommon
    {
        public UInt32 DataVersion;
    }
    [Serializable]
    public class GetUserDataResult : PlayFabResultCommon
    {
        public Dictionary<string, UserDataRecord> Data;
        public UInt32 DataVersion;
    }
}
