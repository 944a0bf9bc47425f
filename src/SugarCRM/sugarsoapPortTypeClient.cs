namespace OutlookAddIn.SugarCRM
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;

    #pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class sugarsoapPortTypeClient : System.ServiceModel.ClientBase<OutlookAddIn.SugarCRM.sugarsoapPortType>, OutlookAddIn.SugarCRM.sugarsoapPortType
    {
        
        public sugarsoapPortTypeClient()
        {
        }
        
        public sugarsoapPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public sugarsoapPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public sugarsoapPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public sugarsoapPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public int is_user_admin(string session)
        {
            return base.Channel.is_user_admin(session);
        }
        
        public OutlookAddIn.SugarCRM.set_entry_result login(OutlookAddIn.SugarCRM.user_auth user_auth, string application_name)
        {
            return base.Channel.login(user_auth, application_name);
        }
        
        public int is_loopback()
        {
            return base.Channel.is_loopback();
        }
        
        public int seamless_login(string session)
        {
            return base.Channel.seamless_login(session);
        }
        
        public OutlookAddIn.SugarCRM.get_entry_list_result get_entry_list(string session, string module_name, string query, string order_by, int offset, string[] select_fields, int max_results, int deleted)
        {
            return base.Channel.get_entry_list(session, module_name, query, order_by, offset, select_fields, max_results, deleted);
        }
        
        public OutlookAddIn.SugarCRM.get_entry_result get_entry(string session, string module_name, string id, string[] select_fields)
        {
            return base.Channel.get_entry(session, module_name, id, select_fields);
        }
        
        public OutlookAddIn.SugarCRM.get_entry_result get_entries(string session, string module_name, string[] ids, string[] select_fields)
        {
            return base.Channel.get_entries(session, module_name, ids, select_fields);
        }
        
        public OutlookAddIn.SugarCRM.set_entry_result set_entry(string session, string module_name, OutlookAddIn.SugarCRM.name_value[] name_value_list)
        {
            return base.Channel.set_entry(session, module_name, name_value_list);
        }
        
        public OutlookAddIn.SugarCRM.set_entries_result set_entries(string session, string module_name, OutlookAddIn.SugarCRM.name_value[][] name_value_lists)
        {
            return base.Channel.set_entries(session, module_name, name_value_lists);
        }
        
        public OutlookAddIn.SugarCRM.set_entry_result set_note_attachment(string session, OutlookAddIn.SugarCRM.note_attachment note)
        {
            return base.Channel.set_note_attachment(session, note);
        }
        
        public OutlookAddIn.SugarCRM.return_note_attachment get_note_attachment(string session, string id)
        {
            return base.Channel.get_note_attachment(session, id);
        }
        
        public OutlookAddIn.SugarCRM.error_value relate_note_to_module(string session, string note_id, string module_name, string module_id)
        {
            return base.Channel.relate_note_to_module(session, note_id, module_name, module_id);
        }
        
        public OutlookAddIn.SugarCRM.get_entry_result get_related_notes(string session, string module_name, string module_id, string[] select_fields)
        {
            return base.Channel.get_related_notes(session, module_name, module_id, select_fields);
        }
        
        public OutlookAddIn.SugarCRM.error_value logout(string session)
        {
            return base.Channel.logout(session);
        }
        
        public OutlookAddIn.SugarCRM.module_fields get_module_fields(string session, string module_name)
        {
            return base.Channel.get_module_fields(session, module_name);
        }
        
        public OutlookAddIn.SugarCRM.module_list get_available_modules(string session)
        {
            return base.Channel.get_available_modules(session);
        }
        
        public OutlookAddIn.SugarCRM.error_value update_portal_user(string session, string portal_name, OutlookAddIn.SugarCRM.name_value[] name_value_list)
        {
            return base.Channel.update_portal_user(session, portal_name, name_value_list);
        }
        
        public string get_user_id(string session)
        {
            return base.Channel.get_user_id(session);
        }
        
        public string get_user_team_id(string session)
        {
            return base.Channel.get_user_team_id(session);
        }
        
        public string get_server_time()
        {
            return base.Channel.get_server_time();
        }
        
        public string get_gmt_time()
        {
            return base.Channel.get_gmt_time();
        }
        
        public string get_sugar_flavor()
        {
            return base.Channel.get_sugar_flavor();
        }
        
        public string get_server_version()
        {
            return base.Channel.get_server_version();
        }
        
        public OutlookAddIn.SugarCRM.get_relationships_result get_relationships(string session, string module_name, string module_id, string related_module, string related_module_query, int deleted)
        {
            return base.Channel.get_relationships(session, module_name, module_id, related_module, related_module_query, deleted);
        }
        
        public OutlookAddIn.SugarCRM.error_value set_relationship(string session, OutlookAddIn.SugarCRM.set_relationship_value set_relationship_value)
        {
            return base.Channel.set_relationship(session, set_relationship_value);
        }
        
        public OutlookAddIn.SugarCRM.set_relationship_list_result set_relationships(string session, OutlookAddIn.SugarCRM.set_relationship_value[] set_relationship_list)
        {
            return base.Channel.set_relationships(session, set_relationship_list);
        }
        
        public OutlookAddIn.SugarCRM.set_entry_result set_document_revision(string session, OutlookAddIn.SugarCRM.document_revision note)
        {
            return base.Channel.set_document_revision(session, note);
        }
        
        public OutlookAddIn.SugarCRM.get_entry_list_result search_by_module(string user_name, string password, string search_string, string[] modules, int offset, int max_results)
        {
            return base.Channel.search_by_module(user_name, password, search_string, modules, offset, max_results);
        }
        
        public OutlookAddIn.SugarCRM.get_sync_result_encoded get_mailmerge_document(string session, string file_name, string[] fields)
        {
            return base.Channel.get_mailmerge_document(session, file_name, fields);
        }
        
        public OutlookAddIn.SugarCRM.get_mailmerge_document_result get_mailmerge_document2(string session, string file_name, string[] fields)
        {
            return base.Channel.get_mailmerge_document2(session, file_name, fields);
        }
        
        public OutlookAddIn.SugarCRM.return_document_revision get_document_revision(string session, string i)
        {
            return base.Channel.get_document_revision(session, i);
        }
        
        public OutlookAddIn.SugarCRM.error_value set_campaign_merge(string session, string[] targets, string campaign_id)
        {
            return base.Channel.set_campaign_merge(session, targets, campaign_id);
        }
        
        public OutlookAddIn.SugarCRM.get_entries_count_result get_entries_count(string session, string module_name, string query, int deleted)
        {
            return base.Channel.get_entries_count(session, module_name, query, deleted);
        }
        
        public OutlookAddIn.SugarCRM.set_entries_detail_result set_entries_details(string session, string module_name, OutlookAddIn.SugarCRM.name_value[][] name_value_lists, string[] select_fields)
        {
            return base.Channel.set_entries_details(session, module_name, name_value_lists, select_fields);
        }
        
        public OutlookAddIn.SugarCRM.get_entry_list_result_encoded sync_get_modified_relationships(string session, string module_name, string related_module, string from_date, string to_date, int offset, int max_results, int deleted, string module_id, string[] select_fields, string[] ids, string relationship_name, string deletion_date, int php_serialize)
        {
            return base.Channel.sync_get_modified_relationships(session, module_name, related_module, from_date, to_date, offset, max_results, deleted, module_id, select_fields, ids, relationship_name, deletion_date, php_serialize);
        }
        
        public OutlookAddIn.SugarCRM.get_sync_result_encoded get_modified_entries(string session, string module_name, string[] ids, string[] select_fields)
        {
            return base.Channel.get_modified_entries(session, module_name, ids, select_fields);
        }
        
        public OutlookAddIn.SugarCRM.get_sync_result_encoded get_attendee_list(string session, string module_name, string id)
        {
            return base.Channel.get_attendee_list(session, module_name, id);
        }
        
        public string create_session(string user_name, string password)
        {
            return base.Channel.create_session(user_name, password);
        }
        
        public string end_session(string user_name)
        {
            return base.Channel.end_session(user_name);
        }
        
        public OutlookAddIn.SugarCRM.contact_detail[] contact_by_email(string user_name, string password, string email_address)
        {
            return base.Channel.contact_by_email(user_name, password, email_address);
        }
        
        public OutlookAddIn.SugarCRM.contact_detail[] get_contact_relationships(string user_name, string password, string id)
        {
            return base.Channel.get_contact_relationships(user_name, password, id);
        }
        
        public OutlookAddIn.SugarCRM.user_detail[] user_list(string user_name, string password)
        {
            return base.Channel.user_list(user_name, password);
        }
        
        public OutlookAddIn.SugarCRM.contact_detail[] search(string user_name, string password, string name)
        {
            return base.Channel.search(user_name, password, name);
        }
        
        public string track_email(string user_name, string password, string parent_id, string contact_ids, System.DateTime date_sent, string email_subject, string email_body)
        {
            return base.Channel.track_email(user_name, password, parent_id, contact_ids, date_sent, email_subject, email_body);
        }
        
        public string create_contact(string user_name, string password, string first_name, string last_name, string email_address)
        {
            return base.Channel.create_contact(user_name, password, first_name, last_name, email_address);
        }
        
        public string create_lead(string user_name, string password, string first_name, string last_name, string email_address)
        {
            return base.Channel.create_lead(user_name, password, first_name, last_name, email_address);
        }
        
        public string create_account(string user_name, string password, string name, string phone, string website)
        {
            return base.Channel.create_account(user_name, password, name, phone, website);
        }
        
        public string create_opportunity(string user_name, string password, string name, string amount)
        {
            return base.Channel.create_opportunity(user_name, password, name, amount);
        }
        
        public string create_case(string user_name, string password, string name)
        {
            return base.Channel.create_case(user_name, password, name);
        }
    }
}

#pragma warning restore 1591
