using System;
using System.Reflection;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The store basket a user is sent to and its language. The store basket lookup (144 MainForm.GetBOMUrl) and the language the
    /// main window keeps from the store locale are private to the main window, so they are reached by name.
    /// </summary>
    public class StoreBasketLanguageTests
    {
        [Fact]
        public void ABelgianUserGetsTheBasketOfTheStoreInTheirLanguage()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type mainForm = typeof(Bootstrapper).Assembly.GetType("OblaLio.MainForm", true);
            FieldInfo languageCode = mainForm.GetField("languageCode", BindingFlags.Static | BindingFlags.NonPublic);
            object before = languageCode.GetValue(null);
            try
            {
                // GetTargetURL passes the country of the locale fr-BE and keeps its language.
                languageCode.SetValue(null, "fr");
                object[] args = { "BE", null };
                bool found = (bool)mainForm.GetMethod("GetBOMUrl", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

                Assert.True(found);
                Assert.Equal("https://befr.rs-online.com/web/cart/shoppingCart.html", args[1]);
            }
            finally
            {
                languageCode.SetValue(null, before);
            }
        }
    }
}
