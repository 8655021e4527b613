/*
 * Checks the Jobview, JobsView and DelModelInfo pages for a user's model records, against the
 * server that the shared Site fixture starts. xUnit runs the constructor again for each test. So
 * each test gets its own randomly named table, two models over that table, a group that grants
 * both models, and one user who owns one row. The tests request pages as that user, as other users
 * and anonymously, then compare HTML fragments and row counts.
 */
using System;
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class ModelInfoTests
    {
        readonly Site site;
        /// <summary>
        /// Eight hex characters of a new GUID keep this table name apart from the tables that other
        /// test instances create in the same database.
        /// </summary>
        readonly string table = "M_Job" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly int model, multiModel, user, record;

        /// <summary>A model (its own table with the fields Title, Age and the hidden Note), a multi-record model, a group naming both, and a user of it with one row.</summary>
        public ModelInfoTests(Site site)
        {
            this.site = site;
            site.Exec("CREATE TABLE " + table + " (ID INTEGER PRIMARY KEY, UserID INTEGER, Title TEXT, Age TEXT, Note TEXT)");
            model = site.Insert("Model", "ModelName", "简历", "TableName", table, "MultiFlag", false);
            multiModel = site.Insert("Model", "ModelName", "作品", "TableName", table, "MultiFlag", true);
            site.Insert("ModelField", "ModelID", model, "FieldName", "Title", "FieldAlias", "职位", "ShowWidth", 30);
            site.Insert("ModelField", "ModelID", model, "FieldName", "Age", "FieldAlias", "年龄", "ShowWidth", 30);
            site.Insert("ModelField", "ModelID", model, "FieldName", "Note", "FieldAlias", "备注", "IsView", false);
            int group = site.Insert("UserGroup", "GroupName", "会员", "GroupModel", model + "," + multiModel);
            user = site.AddUser("GroupID", group);
            // Title holds markup so the pages can be checked for HTML encoding, and Age is empty
            // so the fill ratios count it as unfilled.
            record = site.Insert(table, "UserID", user, "Title", "<b>工程师</b>", "Age", "", "Note", "内部");
        }

        [Fact]
        public void JobviewShowsTheUsersRow()
        {
            string page = site.Get("/User/Info/Jobview.aspx?ModelID=" + model, user);
            Assert.Contains("<li>简历</li><li><a href=\"ModelInfoList.aspx?ModelID=" + multiModel + "\">作品</a></li>", page);
            Assert.Matches("职位</td><td[^>]*>&lt;b&gt;工程师&lt;/b&gt;</td>", page);
            Assert.Contains("年龄</td>", page);
            // 66.67% is two of the three fields (Title and Note) being non-empty while Age is
            // empty.
            Assert.Contains("信息添加比例为66.67%", page);
            Assert.Contains(">修改</a>", page);

            // This second user is put in the same group by reading the first user's GroupID, but
            // has no row. The page should therefore offer 添加 instead of 修改 and show no ratio.
            int other = site.AddUser("GroupID", site.Scalar("SELECT GroupID FROM Users WHERE UserID=@0", user));
            page = site.Get("/User/Info/Jobview.aspx?ModelID=" + model, other);
            Assert.Contains(">添加</a>", page);
            Assert.DoesNotContain("信息添加比例", page);
            Assert.Contains("缺少用户模型ID参数！", site.Get("/User/Info/Jobview.aspx", user));
        }

        [Fact]
        public void JobsViewShowsTheFilledFieldsOfARecord()
        {
            string page = site.Get("/User/Info/JobsView.aspx?ModelID=" + multiModel + "&ID=" + record, user);
            Assert.Contains("<li><a href=\"EditModelInfo.aspx?ModelID=" + model + "\">简历</a></li><li>作品</li>", page);
            page = site.Get("/User/Info/JobsView.aspx?ModelID=" + model + "&ID=" + record, user);
            Assert.Contains("<tr><td align=\"center\">职位</td><td align=\"left\">&lt;b&gt;工程师&lt;/b&gt;</td></tr>", page);
            Assert.DoesNotContain("年龄", page);
            Assert.DoesNotContain("备注", page);
            // Here the ratio is 50.00%: one filled field (Title) out of the two visible ones,
            // since Note has IsView false.
            Assert.Contains("信息添加比例为50.00%", page);
            // A fresh user outside this group must not see another user's record.
            Assert.DoesNotContain("工程师", site.Get("/User/Info/JobsView.aspx?ModelID=" + model + "&ID=" + record, site.AddUser()));
        }

        [Fact]
        public void DelModelInfoRemovesTheRecordFromTheList()
        {
            string url = "/User/DelModelInfo.aspx?ModelID=" + model + "&ID=" + record;
            // User id 0 sends no cookie, so the page answers with a redirect to the login page.
            Assert.EndsWith("/User/Login.aspx", site.Send(url, 0).Headers.Location.OriginalString);
            // A delete sent by a signed-in stranger must leave the row in place, as the count
            // below checks.
            site.Send(url, site.AddUser());
            Assert.Equal(1, site.Num("SELECT COUNT(*) FROM " + table));
            var answer = site.Send(url, user);
            Assert.EndsWith("/User/ModelInfoList.aspx?ModelID=" + model, answer.Headers.Location.OriginalString);
            Assert.Equal(0, site.Num("SELECT COUNT(*) FROM " + table));
            Assert.Contains(">添加</a>", site.Get("/User/Info/Jobview.aspx?ModelID=" + model, user));
            Assert.DoesNotContain("工程师", site.Get("/User/Info/JobsView.aspx?ModelID=" + model + "&ID=" + record, user));
        }
    }
}
