/*
 * Survey filled in by a user: a list of questions, each with its own answer options, plus user id,
 * survey id and a validity flag.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class BobSurveyModel
    {
        public List<SurveyQuestion> SurveyQuestions { get; set; }
        public string UserId { get; set; }
        public string SurveyId { get; set; }
        public bool Valid { get; set; }

        /// <summary>
        /// Nested question type whose Answers list holds the options offered for it.
        /// </summary>
        public class SurveyQuestion
        {
            public string Id { get; set; }
            public string Description { get; set; }
            public List<SurveyAnswer> Answers { get; set; }
        }

        /// <summary>
        /// One answer option, with Checked recording whether it was selected.
        /// </summary>
        public class SurveyAnswer
        {
            public string Id { get; set; }
            public string Description { get; set; }
            public string Type { get; set; }
            public string Text { get; set; }
            public bool Checked { get; set; }
        }
    }
}
