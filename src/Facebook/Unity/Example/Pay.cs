/*
 * Shows a product text field and a Call Pay button that sends the typed product to FB.Canvas.Pay,
 * with the result going to HandleResult.
 */
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class Pay : MenuBase
    {
        string payProduct = string.Empty;

        protected override void GetGui()
        {
            this.LabelAndTextField("Product: ", ref this.payProduct);

            if (this.Button("Call Pay"))
            {
                this.CallFBPay();
            }

            GUILayout.Space(10);
        }
        void CallFBPay()
        {
            // Requests one unit of the typed product with the fixed action "purchaseitem"; an
            // empty field is passed on as it is.
            FB.Canvas.Pay(
                product: payProduct,
				action: "purchaseitem",
                quantity: 1,
                callback: this.HandleResult);
        }
    }
}
