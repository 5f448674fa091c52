// Stand-in for the Facebook SDK (not the SDK itself): the canvas payment call, its result types and
// the example menu base. Payments are billing, which is not here: an empty product is an error and
// any other payment comes back cancelled, so nothing is ever paid.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IPayResult : IResult { }

    public static class FB
    {
        public static class Canvas
        {
            public static void Pay(string product, string action, int quantity, FacebookDelegate<IPayResult> callback)
            {
                Debug.Log("FB.Canvas.Pay product=" + product + " action=" + action + " quantity=" + quantity);
                PayResult result = new PayResult();
                result.Error = string.IsNullOrEmpty(product) ? "product is empty" : null;
                result.Cancelled = result.Error == null;
                result.RawResult = "{\"product\":\"" + product + "\",\"cancelled\":" + (result.Cancelled ? "true" : "false") + "}";
                if (callback != null)
                    callback(result);
            }
        }

        class PayResult : IPayResult
        {
            public string Error { get; set; }
            public bool Cancelled { get; set; }
            public string RawResult { get; set; }
        }
    }
}

namespace Facebook.Unity.Example
{
    // OnGUI draws the menu through GetGui; the host types into a field and clicks a button by label.
    public abstract class MenuBase : MonoBehaviour
    {
        readonly Dictionary<string, string> typed = new Dictionary<string, string>();
        string clicked;

        protected abstract void GetGui();

        void OnGUI()
        {
            GetGui();
        }

        public void Type(string label, string text)
        {
            typed[label] = text;
        }

        public void Click(string label)
        {
            clicked = label;
            OnGUI();
            clicked = null;
        }

        protected void LabelAndTextField(string label, ref string text)
        {
            if (typed.TryGetValue(label, out string value))
                text = value;
        }

        protected bool Button(string label)
        {
            return label == clicked;
        }

        protected void HandleResult(IResult result)
        {
            if (result.Error != null)
                Debug.LogError("Result error: " + result.Error);
            else
                Debug.Log("Result" + (result.Cancelled ? " cancelled: " : ": ") + result.RawResult);
        }
    }
}
