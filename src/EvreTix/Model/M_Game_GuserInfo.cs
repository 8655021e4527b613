/*
 * Security questions for user Uid: three preset questions, their answers and three custom
 * questions. SqlHelper.Insert uses each property name, spelling included, as a Game_GuserInfo
 * column.
 */
namespace EvreTix.Model
{
    public class M_Game_GuserInfo
    {
        public int Uid { get; set; }
        public string QuestionOne { get; set; }
        public string Questiontwo { get; set; }
        public string QuestionOnethree { get; set; }
        public string AnswerOne { get; set; }
        public string AnswerOnetwo { get; set; }
        public string AnswerOnethree { get; set; }
        public string CustomquestionOne { get; set; }
        public string Customquestiontwo { get; set; }
        public string CustomquestionOnethree { get; set; }
    }
}
