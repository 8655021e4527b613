/*
 * Exercises four user pages on the shared site: the address book form, the security question form,
 * the punch setter and the paid download. Each test seeds its own users and rows, drives the pages
 * by GET and by postbacks built from the returned HTML, and checks both page text and stored rows.
 * The checks include that another user can neither read nor change a row that is not theirs.
 */
using System;
using System.IO;
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class UserDataTests
    {
        readonly Site site;
        public UserDataTests(Site site) { this.site = site; }

        [Fact]
        public void UserDeciModifyAddsAndEditsAddresses()
        {
            const string url = "/User/Info/UserDeci_Modify.aspx";
            int u = site.AddUser();
            // An existing address with isDefault 0 lets the test see what adding a new address
            // does to the user's other rows.
            int old = site.Insert("UserRecei", "UserID", u, "ReceivName", "旧", "isDefault", 0);
            string page = site.Get(url, u);
            Assert.Contains("添加地址薄", page);
            Assert.Contains("东城区", page);
            // The province postback rebuilds the city list, so province 44 lists city 4403 and
            // drops the districts shown at first.
            page = site.Post(url, u, page, "__EVENTTARGET", "ddlProvince", "ddlProvince", "44");
            Assert.Contains("<option value=\"4403\">深圳</option>", page);
            Assert.DoesNotContain("东城区", page);
            // The form rejects each of these with an alert: no phone at all, a number without an
            // area code, and an area code without a number.
            Assert.Contains("alert('请输入电话号码或手机号码！')", site.Post(url, u, page, "ddlProvince", "44", "Button1", "添加地址薄"));
            Assert.Contains("alert('请输入正确电话号！')", site.Post(url, u, page, "ddlProvince", "44", "phone", "1234567", "Button1", "添加地址薄"));
            Assert.Contains("alert('请输入正确电话号！')", site.Post(url, u, page, "ddlProvince", "44", "phoneSection", "020", "Button1", "添加地址薄"));

            string done = site.Post(url, u, page, "txtName", "张三", "ddlProvince", "44", "ddlCity", "4403", "txtAddress", "深南大道1号",
                "phoneSection", "020", "phone", "1234567", "isDefault", "on", "Button1", "添加地址薄");
            Assert.Contains("<script>Secc();</script>", done);
            int id = Convert.ToInt32(site.Scalar("SELECT ID FROM UserRecei WHERE UserID=@0 AND ReceivName='张三'", u));
            // Provinces joins the two selected names with a space, and phone joins area code and
            // number with a dash. The new row stores isDefault 0, while the older row below now
            // reads 1.
            Assert.Equal("广东 深圳|020-1234567|0", site.Scalar("SELECT Provinces||'|'||phone||'|'||isDefault FROM UserRecei WHERE ID=@0", id));
            Assert.Equal(1, site.Num("SELECT isDefault FROM UserRecei WHERE ID=@0", old));

            // An id in the query switches the form to edit mode, filled with the stored province,
            // city and split phone.
            page = site.Get(url + "?id=" + id, u);
            Assert.Contains("修改地址薄", page);
            Assert.Contains("<option selected=\"selected\" value=\"44\">广东</option>", page);
            Assert.Contains("<option selected=\"selected\" value=\"4403\">深圳</option>", page);
            Assert.Contains("value=\"020\"", page);
            Assert.Contains("value=\"1234567\"", page);
            Assert.Contains("<script>Secc();</script>", site.Post(url + "?id=" + id, u, page, "txtName", "张三", "ddlProvince", "44", "ddlCity", "4401",
                "phoneSection", "020", "phone", "7654321", "Button1", "修改地址薄"));
            // The checkbox is not sent on this post, and the row now reads isDefault 1.
            Assert.Equal("广东 广州|020-7654321|1", site.Scalar("SELECT Provinces||'|'||phone||'|'||isDefault FROM UserRecei WHERE ID=@0", id));

            int other = site.AddUser();
            page = site.Get(url + "?id=" + id, other);
            Assert.DoesNotContain("value=\"7654321\"", page);
            // Another user posting to this id gets the error script, and the row stays as it was.
            Assert.Contains("<script>Seccerr();</script>", site.Post(url + "?id=" + id, other, page, "ddlProvince", "44", "txtMobile", "139", "Button1", "添加地址薄"));
            Assert.Equal("广东 广州|020-7654321|1", site.Scalar("SELECT Provinces||'|'||phone||'|'||isDefault FROM UserRecei WHERE ID=@0", id));
        }

        [Fact]
        public void UserRegactionStoresSecurityQuestions()
        {
            const string url = "/User/User_regaction.aspx";
            int u = site.AddUser();
            string page = site.Get(url, u);
            Assert.Contains((string)site.Scalar("SELECT UserName FROM Users WHERE UserID=@0", u), page);
            // The custom question box appears only after dropq1 is posted back with the custom
            // question option.
            Assert.DoesNotContain("txtz1", page);
            page = site.Post(url, u, page, "__EVENTTARGET", "dropq1", "dropq1", "我自己编写密码提示问题");
            Assert.Contains("name=\"txtz1\"", page);

            // With the custom option not chosen and dropq3 not sent, the page alerts and writes no
            // row.
            Assert.Contains("alert('请选择问题')", site.Post(url, u, page, "dropq1", "我的出生地是？", "dropq2", "我母亲的名字是？", "Button1", "提交"));
            Assert.Equal(0, site.Num("SELECT COUNT(*) FROM Game_GuserInfo WHERE Uid=@0", u));
            string done = site.Post(url, u, page, "dropq1", "我自己编写密码提示问题", "txtz1", "我的车？", "txta1", "红色",
                "dropq2", "我母亲的名字是？", "txta2", "李", "dropq3", "我的小学校名是？", "txta3", "一小", "Button1", "提交");
            Assert.Contains("alert('添加成功！')", done);
            Assert.Equal("我自己编写密码提示问题|我的车？|红色|我母亲的名字是？|李|我的小学校名是？|一小", site.Scalar("SELECT QuestionOne||'|'||CustomquestionOne||'|'||AnswerOne||'|'||"
                + "Questiontwo||'|'||AnswerOnetwo||'|'||QuestionOnethree||'|'||AnswerOnethree FROM Game_GuserInfo WHERE Uid=@0 AND AnswerOne='红色'", u));

            site.Insert("Game_GHUser", "Uid", u);
            // Once a Game_GHUser row exists for the user, the page redirects to SucceedInfo.aspx.
            Assert.EndsWith("SucceedInfo.aspx", site.Send(url, u).Headers.Location.OriginalString);
        }

        [Fact]
        public void UserCarAddStoresThePunch()
        {
            int u = site.AddUser();
            // The punch value comes from the query string and is stored on the user's row.
            Assert.Contains("添加成功", site.Get("/User/Info/UserCarAdd.aspx?txtPunch=7", u));
            Assert.Equal(7, site.Num("SELECT Punch FROM Users WHERE UserID=@0", u));
        }

        [Fact]
        public void UserDeducExpChargesExpForADownload()
        {
            const string file = "/UploadFiles/SystemData.xml";
            // The download needs a real file under the web root, so a copy of a shipped XML file
            // is placed in UploadFiles and its bytes kept for comparison.
            Directory.CreateDirectory(site.Root + "/UploadFiles");
            File.Copy(site.Root + "/User/Command/SystemData.xml", site.Root + file, true);
            byte[] bytes = File.ReadAllBytes(site.Root + file);
            int u = site.AddUser("UserExp", 15);
            // The paid node costs 10 exp and the free node sets no cost.
            int paid = site.Insert("Node", "NodeName", "下载", "DeducUserExp", 10), free = site.Insert("Node", "NodeName", "免费");

            var answer = site.Send("/User/Info/UserDeducExp.aspx?NodeID=" + paid + "&Url=" + file, u);
            Assert.Equal("attachment; filename=SystemData.xml", answer.Content.Headers.ContentDisposition.ToString());
            Assert.Equal(bytes, answer.Content.ReadAsByteArrayAsync().Result);
            // 15 exp minus 10 leaves 5. The second paid download is refused because 5 is less than
            // 10, and exp stays at 5.
            Assert.Equal(5, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));
            Assert.Contains("您的积分不够", site.Get("/User/Info/UserDeducExp.aspx?NodeID=" + paid + "&Url=" + file, u));
            Assert.Equal(5, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));

            Assert.Equal(bytes, site.Send("/User/Info/UserDeducExp.aspx?NodeID=" + free + "&Url=" + file, u).Content.ReadAsByteArrayAsync().Result);
            Assert.Equal(5, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));
            Assert.Contains("节点不存在", site.Get("/User/Info/UserDeducExp.aspx?NodeID=99999&Url=" + file, u));
            // Both /Web.config and a missing file under UploadFiles get the not-found message, and
            // the fresh user assigned to u keeps all 15 exp.
            Assert.Contains("该文件不存在", site.Get("/User/Info/UserDeducExp.aspx?NodeID=" + paid + "&Url=/Web.config", site.AddUser("UserExp", 15)));
            Assert.Contains("该文件不存在", site.Get("/User/Info/UserDeducExp.aspx?NodeID=" + paid + "&Url=/UploadFiles/none.txt", u = site.AddUser("UserExp", 15)));
            Assert.Equal(15, site.Num("SELECT UserExp FROM Users WHERE UserID=@0", u));
            Directory.Delete(site.Root + "/UploadFiles", true);
        }
    }
}
