/*
 * Plain data classes with no logic, describing a test as a tree: an OnlineModel holds subject,
 * timing and score text, a ScoreOption and a list of GroupModel; each group holds its
 * QuestionModel list; each question holds up to five answer texts with per-answer swap flags,
 * optional media bytes and a list of QChildModel children. Because QChildModel derives from
 * QuestionModel, a child has every question field, including its own children list.
 */
using System.Collections.Generic;

namespace SelvaRa.Print
{
    public class OnlineModel
    {
        public string subjectCode { get; set; }
        public string subjectName { get; set; }
        public string qTitle { get; set; }
        public string answers { get; set; }
        public int totalTime { get; set; }
        public string startTime { get; set; }
        public string scores { get; set; }
        public List<GroupModel> groups { get; set; }
        public ScoreOption option { get; set; }
    }
    /// <summary>
    /// Two start and length pairs, stored as long values, grouped under the model's option
    /// property.
    /// </summary>
    public class ScoreOption
    {
        public long startOption1 { get; set; }
        public long lenOption1 { get; set; }
        public long startOption2 { get; set; }
        public long lenOption2 { get; set; }
    }
    public class GroupModel
    {
        public long order { get; set; }
        public string group { get; set; }
        public List<QuestionModel> questions { get; set; }
    }
    public class QuestionModel
    {
        public List<QChildModel> children { get; set; }
        public string rightAnswer { get; set; }
        public string typeAnswer { get; set; }
        public string score { get; set; }
        public bool childrenSwap { get; set; }
        public int qType { get; set; }
        public bool skipAnswers { get; set; }
        public string question { get; set; }
        public string a1 { get; set; }
        public string a2 { get; set; }
        public string a3 { get; set; }
        public string a4 { get; set; }
        public string a5 { get; set; }
        public int aNumber { get; set; }
        public bool a1Swap { get; set; }
        public bool a2Swap { get; set; }
        public bool a3Swap { get; set; }
        public bool a4Swap { get; set; }
        public bool a5Swap { get; set; }
        public int order { get; set; }
        public byte[] media { get; set; }
    }

    /// <summary>
    /// Adds only allowSwap to the inherited question fields, so a child can carry content, answers,
    /// score and further nested children like any question.
    /// </summary>
    public class QChildModel : QuestionModel
    {
        public bool allowSwap { get; set; }
    }
}
