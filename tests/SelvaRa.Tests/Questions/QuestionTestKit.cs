using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using SelvaRa.WordApp;

namespace SelvaRa.Tests
{
    /// <summary>What the question-bank tests share: documents, private members, message boxes.</summary>
    static class QuestionTestKit
    {
        /// <summary>A document opened from plain text (lines split on \n) or from RTF.</summary>
        public static Document OpenDocument(string content)
        {
            string file = Path.Combine(TestData.DataDir, Guid.NewGuid().ToString("N") + ".rtf");
            File.WriteAllText(file, content, new UTF8Encoding(false));
            var control = new WordControl();
            control.LoadDocument(file);
            return control.oWordDoc;
        }

        /// <summary>An RTF document of the given body, "\par" between paragraphs.</summary>
        public static string Rtf(string body) => @"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 " + body + "}";

        public static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);

        /// <summary>Runs the action, closing each dialog box it opens; returns their captions.</summary>
        public static List<string> ClosingBoxes(Action action)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        public static string Text(object blob) => Encoding.UTF8.GetString(((byte[])blob).ToRtf("txt")).Trim();
    }
}
