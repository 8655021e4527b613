/*
 * Serves a file from ~/UploadFiles as a download, charging the node's DeducUserExp from the user's
 * experience. Page_Load checks the login and loads the node named by NodeID. A node with a
 * positive cost needs enough experience before Download runs with that amount; a node with no cost
 * calls Download with zeros. Download resolves the Url query value, deducts the experience and
 * streams the file.
 */
using System;
using System.IO;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class User_Info_UserDeducExp : System.Web.UI.Page
{
    B_Node bnode = new B_Node();
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (buser.CheckLogin())
        {
            int nodeid = DataConverter.CLng(Request.QueryString["NodeID"]);
            // A missing or non-positive NodeID ends the request without any message.
            if (nodeid > 0)
            {
                M_Node mnode = bnode.GetNodeXML(nodeid);
                if (mnode != null && mnode.NodeID > 0)
                {
                    if (mnode.DeducUserExp > 0)
                    {
                        M_UserInfo mu = buser.GetLogin();
                        if (mu != null && mu.UserID > 0)
                        {
                            if (mu.UserExp < mnode.DeducUserExp)
                            {
                                function.WriteErrMsg("您的积分不够");
                                return;
                            }
                            else
                            {
                                Download(mu.UserID, mnode.DeducUserExp);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Nodes with no cost pass user 0 and amount 0, so DelExp is called with
                        // zeros.
                        Download(0, 0);
                        return;
                    }
                }
                else
                {
                    function.WriteErrMsg("节点不存在");
                    return;
                }
            }
        }
        else
        {
            function.WriteErrMsg("请先登录");
        }
    }
    /// <summary>
    /// 文件下载（~/UploadFiles/ 里的文件），下载时扣除用户的积分
    /// </summary>
    private void Download(int userID, int exp)
    {
        string url = Request.QueryString["Url"];
        if (!string.IsNullOrEmpty(url))
        {
            //服务器上的路径在这里
            string path = Server.MapPath(url);
            FileInfo fi = new FileInfo(path);
            // The file must exist and its full path must start with the UploadFiles folder plus a
            // separator, so a sibling folder such as UploadFilesX fails the check.
            if (fi.Exists && fi.FullName.StartsWith(Server.MapPath("~/UploadFiles") + Path.DirectorySeparatorChar))
            {
                // Experience is deducted before the file is written to the response.
                buser.DelExp(userID, exp);//将积分删除掉
                Response.Clear();
                // The file name is URL-encoded before it goes into the Content-Disposition header.
                Response.AddHeader("Content-Disposition", "attachment; filename=" + Server.UrlEncode(fi.Name));
                Response.AddHeader("Content-Length", fi.Length.ToString());
                Response.ContentType = "application/octet-stream";
                Response.Filter.Close();
                Response.WriteFile(fi.FullName);
                // Response.End stops the page so nothing else is added after the file bytes.
                Response.End();
            }
            else
            {
                function.WriteErrMsg("该文件不存在");
            }
        }
        else { function.WriteErrMsg("下载地址为空!"); }
    }
}
