/*
 * Adds or edits an entry in the user's address book. Page_Load binds the province list and stores
 * the query id in hfid so the click handler can read it. It pre-fills the form only when the
 * record exists and belongs to the logged-in user. Button1_Click checks the phone fields and
 * builds an M_UserRecei. It updates when the id is positive and inserts otherwise, then reports
 * the result by emitting a call to Secc or Seccerr. Province and city lists come from
 * SystemData.xml, and the city list is rebound whenever the province changes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class User_Info_UserDeci_Modify : System.Web.UI.Page
{
    City ct = new City();
    B_User buser = new B_User();
    B_UserRecei buserr = new B_UserRecei();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The id is read on every request but used only on first load; postbacks take it from hfid
        // instead.
        int ID = DataConverter.CLng(Request.QueryString["id"]);
        if (!this.IsPostBack)
        {
            // The dropdowns must be bound before the stored province and city are looked up by
            // text below.
            GetPage();
            hfid.Value = ID.ToString();
            M_UserRecei MUR = buserr.GetSelect(ID);
            // The form is filled only for an existing record owned by the logged-in user;
            // otherwise the page is labelled for adding.
            if (MUR != null && MUR.ID > 0 && MUR.UserID == buser.GetLogin().UserID)
            {
                Label1.Text = "修改地址薄";
                Button1.Text = "修改地址薄";
                txtName.Text = MUR.ReceivName;
                string pr = MUR.Provinces;
                // Provinces is stored as province and city joined by a space, as built in
                // Button1_Click; fewer than two parts leave the default selections.
                string[] P = pr.Split(' ');
                if (P != null && P.Length > 1)
                {
                    ListItem pitem = ddlProvince.Items.FindByText(P[0]);
                    // When the stored name is not in the list, the text of the current item is
                    // overwritten so the stored name still shows.
                    if (pitem != null) ddlProvince.SelectedValue = pitem.Value; else ddlProvince.SelectedItem.Text = P[0];
                    // The handler is called directly so the city list matches the newly selected
                    // province before the city is looked up.
                    ddlProvince_SelectedIndexChanged(null, null);
                    ListItem citem = ddlCity.Items.FindByText(P[1]);
                    if (citem != null) ddlCity.SelectedValue = citem.Value; else ddlCity.SelectedItem.Text = P[1];
                }
                txtAddress.Text = MUR.Street;
                txtZipCode.Text = MUR.Zipcode;
                if (!string.IsNullOrEmpty(MUR.phone))
                {

                    string pho = MUR.phone;
                    // Phone is stored as area code and number joined by '-', e.g. "0571-1234"
                    // splits into "0571" and "1234".
                    string[] phone = pho.Split('-');
                    if (phone != null && phone.Length > 1)
                    {
                        phoneSection.Text = phone[0];
                        this.phone.Text = phone[1];
                    }
                }
                txtMobile.Text = MUR.MobileNum;
                // isDefault is inverted: 0 means the entry is the default, matching the mapping in
                // Button1_Click.
                isDefault.Checked = MUR.isDefault == 0;
                txtmail.Text = MUR.Email;
            }
            else
            {
                Label1.Text = "添加地址薄";
                Button1.Text = "添加地址薄";
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        int ID = DataConverter.CLng(hfid.Value);
        // The area code and the number must be both filled or both empty, and at least one of
        // number or mobile is required.
        if (!string.IsNullOrEmpty(phone.Text) && string.IsNullOrEmpty(phoneSection.Text))
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('请输入正确电话号！');</script>");
            return;
        }
        if (!string.IsNullOrEmpty(phoneSection.Text) && string.IsNullOrEmpty(phone.Text))
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('请输入正确电话号！');</script>");
            return;
        }
        if (string.IsNullOrEmpty(phone.Text) && string.IsNullOrEmpty(txtMobile.Text))
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('请输入电话号码或手机号码！');</script>");
            return;
        }
        M_UserRecei MRR = new M_UserRecei();
        MRR.isDefault = isDefault.Checked ? 0 : 1;
        MRR.MobileNum = txtMobile.Text;
        // When both phone parts are empty this stores just "-", which splits back into two empty
        // parts on load.
        MRR.phone = phoneSection.Text + "-" + phone.Text;
        MRR.Provinces = ddlProvince.SelectedItem.Text + " " + ddlCity.SelectedItem.Text;
        MRR.ReceivName = txtName.Text;
        MRR.Street = txtAddress.Text;
        MRR.UserID = buser.GetLogin().UserID;
        MRR.Zipcode = txtZipCode.Text;
        MRR.ID = ID;
        MRR.Email = txtmail.Text;
        // A positive id from hfid selects update; zero or less selects insert.
        if (ID > 0)
        {
            if (buserr.GetUpdate(MRR))
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>Secc();</script>");
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>Seccerr();</script>");
            }
            return;
        }
        else
        {
            // GetInsert returns the new record's id, so a positive value means the insert
            // succeeded.
            int ior = buserr.GetInsert(MRR);
            if (ior > 0)
            {
                if (isDefault.Checked)
                {
                    // When the new entry is marked default, a further GetUpdate overload is called
                    // with the new id.
                    buserr.GetUpdate(ior, 1, 1);
                }
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>Secc();</script>");
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>Seccerr();</script>");
            }
        }
    }
    /// <summary>
    /// 加载省份与县
    /// </summary>
    private void GetPage()
    {
        // Province names and codes come from SystemData.xml and are bound as text and value.
        List<province> le = ct.readProvince(Server.MapPath("~/User/Command/SystemData.xml"));
        ddlProvince.DataSource = le; ddlProvince.DataTextField = "name"; ddlProvince.DataValueField = "code"; ddlProvince.DataBind();
        ddlProvince_SelectedIndexChanged(null, null);
    }
    /// <summary>
    /// 加载城市
    /// </summary>
    protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        string v = ddlProvince.SelectedValue;
        // An empty selected value skips the rebind and leaves the previous city list in place.
        if (v != "")
        {
            List<Pcity> lp = ct.ReadCity(Server.MapPath("~/User/Command/SystemData.xml"), v);
            ddlCity.DataSource = lp; ddlCity.DataTextField = "name"; ddlCity.DataValueField = "code"; ddlCity.DataBind();
            if (lp != null)
            {
                // DataBind has already copied the items into ddlCity, so clearing the list does
                // not empty the dropdown.
                lp.Clear();
            }
        }

    }

}
