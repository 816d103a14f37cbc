/*
 * Runs a six-question arithmetic quiz with two answer buttons. GenerateNewEquation picks operands
 * and an operator, shows the equation, stores the correct answer, and places it on a random button
 * with a random number on the other. CheckAnswer compares the pressed button's label to that
 * answer. A right answer on the sixth question completes the level and a second wrong answer fails
 * it; any other answer shows a one-second alert before ChangeQuestion loads the next equation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuizScreenHandler : MonoBehaviour
{
  

    public Text EquationText, RightAnwerByUserText,WrongAnswerByUserText;
    public Button Option1, Option2;

    public GameObject AlertRight, AlertWrong, QuestionPanel;
    public GameObject mQuizScreen;

    /// <summary>
    /// Values 0, 1 and 2 line up with the range of mOperator, so the casts below select the symbol
    /// and the arithmetic.
    /// </summary>
    private enum Operators
    {
        Plus,
        Minus,
        Multiply,
    }

    private int mOperand1;
    private int mOperand2;
    private int mOperator;

    private int mAnswer;

    private GameObject WrongRef;
    private GameObject RightRef;

    private int RightAnswerCount;
    private int WrongAnswerCount;

    private int TotalQuestions;
    // Use this for initialization
    void Start()
    {
        GenerateNewEquation();

        RightAnswerCount = 0;
        WrongAnswerCount = 0;

        // GenerateNewEquation has already raised the count to 1; this sets the same value, and
        // each later equation adds one.
        TotalQuestions = 1;

    }

    public void GenerateNewEquation()
    {
        mOperand1 = Random.Range(1, 20);
        // Random.Range with ints excludes the upper bound, so both operands lie in 1 to 19.
        mOperand2 = Random.Range(1, 20);

        // Picking mOperand2 again until it is no larger than mOperand1 keeps subtraction at zero
        // or above; with 7 and 12, it retries until a value such as 3 gives 7 - 3 = 4.
        while (mOperand2 > mOperand1)
        {
            mOperand2 = Random.Range(1, 20);
        }

        // 1 to 99 modulo 3 gives 0, 1 or 2, mapped to Plus, Minus and Multiply; products reach at
        // most 19 x 19 = 361.
        mOperator = Random.Range(1, 100) % 3;


        EquationText.text = BuildEquation();

        CalculateRightAnswer();

        SetOptions();
        TotalQuestions++;

    }

    string BuildEquation()
    {
        return " " + mOperand1 + " " + GetSymbol() + " " + mOperand2 + " = ?";
    }

    char GetSymbol()
    {
        if (mOperator == (int)Operators.Plus)
            return '+';
        else if (mOperator == (int)Operators.Minus)
            return '-';
        else
            return 'x';
    }

    void CalculateRightAnswer()
    {
        if (mOperator == (int)Operators.Plus)
        {
            mAnswer = mOperand1 + mOperand2;

        }
        else if (mOperator == (int)Operators.Minus)
        {
            mAnswer = mOperand1 - mOperand2;

        }
        else if (mOperator == (int)Operators.Multiply)
        {
            mAnswer = mOperand1 * mOperand2;
        }
    }

    void SetOptions()
    {
        // Odd values from 1 to 99 (50 of 99) put the answer on Option1 and the rest put it on
        // Option2; the other button gets a number from 1 to 49.
        if (Random.Range(1, 100) % 2 == 1)
        {
            Option1.gameObject.transform.GetChild(0).GetComponent<Text>().text = mAnswer.ToString();
            Option2.gameObject.transform.GetChild(0).GetComponent<Text>().text = Random.Range(1, 50).ToString();
            RightRef = Option1.gameObject;
            WrongRef = Option2.gameObject;

        }
        else
        {
            Option2.gameObject.transform.GetChild(0).GetComponent<Text>().text = mAnswer.ToString();
            Option1.gameObject.transform.GetChild(0).GetComponent<Text>().text = Random.Range(1, 50).ToString();
            RightRef = Option2.gameObject;
            WrongRef = Option1.gameObject;

        }
    }

    /// <summary>
    /// value is the pressed button's label, compared as a string with mAnswer.
    /// </summary>
    public void CheckAnswer(Text value)
    {
        if (value.text.Equals(mAnswer.ToString()))
        {
            RightAnswerCount++;

            // TotalQuestions is the number of the question on screen, so a right answer at
            // question six or later ends the quiz; wrong answers also move it on because
            // ChangeQuestion(0) loads a new equation.
            if (TotalQuestions >= 6)
            {
                StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1.0f));
                Gameplay_Script_Handler.gsh.level_complete_dailoug_delay();
                mQuizScreen.SetActive(false);
            }
            else
            {
                StartCoroutine(ChangeQuestion(1));
            }
        }
        else
        {
            WrongAnswerCount++;
            // Fails on the second wrong answer, however many were right.
            if (WrongAnswerCount == 2)
            {
                StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1.0f));
                Gameplay_Script_Handler.gsh.level_fail_dailoug();
                mQuizScreen.SetActive(false);
            }
            else
            {
                StartCoroutine(ChangeQuestion(0));
            }
        }
    }

    IEnumerator ChangeQuestion(int value)
    {
        if (value == 1)
        {
            QuestionPanel.SetActive(false);
            AlertRight.SetActive(true);
            yield return new WaitForSeconds(1f);
            AlertRight.SetActive(false);
            GenerateNewEquation();
            UpdateAnswerByUserText();
            QuestionPanel.SetActive(true);
        }

        if (value == 0)
        {
            QuestionPanel.SetActive(false);
            AlertWrong.SetActive(true);
            yield return new WaitForSeconds(1f);
            AlertWrong.SetActive(false);
            UpdateAnswerByUserText();
            GenerateNewEquation();
            QuestionPanel.SetActive(true);

        }


    }

    void UpdateAnswerByUserText()
    {
        RightAnwerByUserText.text = "RIGHT ANSWERS " + RightAnswerCount+"/6";
        WrongAnswerByUserText.text = "WRONG ANSWERS " + WrongAnswerCount+"/6";
    }


}
