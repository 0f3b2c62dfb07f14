using System.Collections.Generic;

namespace OpenQuiz.App.ViewModels;

/// <summary>
/// One asked question as ResultView shows it.
/// </summary>
public record CheckResult(bool Right, string QuestionText, string QuestionNumber, List<AnswerResult> Answers);

/// <summary>
/// One answer: the user's own choice beside the stored one.
/// </summary>
public record AnswerResult(bool OwnAnswer, bool SystemAnswer, string AnswerText);
