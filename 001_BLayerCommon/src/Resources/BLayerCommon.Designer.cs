namespace BLayerCommon.Resources {

    /// <summary>Strongly typed access to the strings in BLayerCommon.resx.</summary>
    internal class BLayerCommon {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("BLayerCommon.Resources.BLayerCommon", typeof(BLayerCommon).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ServiceHelper_CallSoapService_Begin_to_call_service___ {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Begin_to_call_service___", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_SOAP_Message___ {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_SOAP_Message___", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Start_building_Request {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Start_building_Request", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Request_URL___ {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Request_URL___", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Start___Write_stream {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Start___Write_stream", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Finish___Write_stream {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Finish___Write_stream", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Start___Get_Response {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Start___Get_Response", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_End___Get_Response {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_End___Get_Response", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Start___Read_Stream {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Start___Read_Stream", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_End___Read_Stream {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_End___Read_Stream", Culture); }
        }

        internal static string ServiceHelper_CallSoapService_Result_XML___ {
            get { return ResourceManager.GetString("ServiceHelper_CallSoapService_Result_XML___", Culture); }
        }

        internal static string SettingKey0NotFound {
            get { return ResourceManager.GetString("SettingKey0NotFound", Culture); }
        }

        internal static string SystemSetting0ChangedTo1 {
            get { return ResourceManager.GetString("SystemSetting0ChangedTo1", Culture); }
        }

        internal static string TimeZoneInfo_GetTzFromLocalTime_Error_getting_time_from_timezone___ {
            get { return ResourceManager.GetString("TimeZoneInfo_GetTzFromLocalTime_Error_getting_time_from_timezone___", Culture); }
        }

        internal static string TimeZoneInfo_InitTzi_Information_size_is_incorrect {
            get { return ResourceManager.GetString("TimeZoneInfo_InitTzi_Information_size_is_incorrect", Culture); }
        }

        internal static string User_GetUser_Unknown_userid___ {
            get { return ResourceManager.GetString("User_GetUser_Unknown_userid___", Culture); }
        }

        internal static string User_DeleteByUserId_User_Deleted_ {
            get { return ResourceManager.GetString("User_DeleteByUserId_User_Deleted_", Culture); }
        }

        internal static string User_GetByName_User_not_found_in_system___ {
            get { return ResourceManager.GetString("User_GetByName_User_not_found_in_system___", Culture); }
        }

        internal static string User_GetBySAPUserName_User_s_SAP_User_Name_not_found_in_system___ {
            get { return ResourceManager.GetString("User_GetBySAPUserName_User_s_SAP_User_Name_not_found_in_system___", Culture); }
        }

        internal static string User_GetSummaryFrequencyDesc_Invalid_summaryFrequencyId___ {
            get { return ResourceManager.GetString("User_GetSummaryFrequencyDesc_Invalid_summaryFrequencyId___", Culture); }
        }

        internal static string UserDelegation_DeleteByUserDelegationId_User_Delegation_was_deleted {
            get { return ResourceManager.GetString("UserDelegation_DeleteByUserDelegationId_User_Delegation_was_deleted", Culture); }
        }

        internal static string UserDelegation_DeleteAllReferencedByUserId_All_Delegation_recored_were_deleted {
            get { return ResourceManager.GetString("UserDelegation_DeleteAllReferencedByUserId_All_Delegation_recored_were_deleted", Culture); }
        }

        internal static string UserDelegation_GetByUserDelegationId_Unknown_UserDelegationId___ {
            get { return ResourceManager.GetString("UserDelegation_GetByUserDelegationId_Unknown_UserDelegationId___", Culture); }
        }

        internal static string UserFilter_Insert_Filter_successfully_added_ {
            get { return ResourceManager.GetString("UserFilter_Insert_Filter_successfully_added_", Culture); }
        }

        internal static string UserFilter_DeleteByUserFilterId_Filter_was_deleted {
            get { return ResourceManager.GetString("UserFilter_DeleteByUserFilterId_Filter_was_deleted", Culture); }
        }

        internal static string UserFilter_DeleteByUserId_Filters_delete {
            get { return ResourceManager.GetString("UserFilter_DeleteByUserId_Filters_delete", Culture); }
        }

        internal static string UserFilter_Update_Filter_successfully_updated {
            get { return ResourceManager.GetString("UserFilter_Update_Filter_successfully_updated", Culture); }
        }

        internal static string UserFilter_CopyByUserFilterId_User_filter_record_copied {
            get { return ResourceManager.GetString("UserFilter_CopyByUserFilterId_User_filter_record_copied", Culture); }
        }

        internal static string UserFilter_CopyUserFilters_User_filters_cleared {
            get { return ResourceManager.GetString("UserFilter_CopyUserFilters_User_filters_cleared", Culture); }
        }

        internal static string UserFilter_CopyUserFilters_User_filters_copied___User_From__0__User_To__1_ {
            get { return ResourceManager.GetString("UserFilter_CopyUserFilters_User_filters_copied___User_From__0__User_To__1_", Culture); }
        }
    }
}
