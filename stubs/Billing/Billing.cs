// Stand-in for the app store behind IapController and the Taptap pay service behind AndroidPayHelper: it knows no price and answers unpaid unless a test sets AnswerPaid.
using System;

namespace Billing
{
    public static class Store
    {
        public static bool AnswerPaid;

        public static string GetPriceString(string productId)
        {
            return "";
        }

        public static void Purchase(string productId, Action<bool> done)
        {
            Console.WriteLine("Store: purchase " + productId + " -> " + (AnswerPaid ? "paid" : "not paid"));
            done(AnswerPaid);
        }
    }

    public static class TaptapPay
    {
        public static void Pay(int gunId, int priceFen, Action<bool> done)
        {
            Console.WriteLine("TaptapPay: gun " + gunId + " for " + priceFen + " fen -> " + (Store.AnswerPaid ? "paid" : "not paid"));
            done(Store.AnswerPaid);
        }
    }
}
