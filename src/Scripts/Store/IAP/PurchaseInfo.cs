/*
 * Holds one store product's details and parses its localeIdentifier lazily into a language part
 * and a price unit, caching each on its first successful read.
 */
using System;

public class PurchaseInfo
{
    public string productIdentifer;
    public string localizedTitle;
    public string localizedDescription;
    public string price;
    public string localeIdentifier;
    public bool isPurchased;

    private string localizeLanguage;
    private string localizePriceUnit;

    public string GetLocalizeLanuage()
    {
        if (string.IsNullOrEmpty(localizeLanguage) && !string.IsNullOrEmpty(localeIdentifier))
        {
            // The language is the text before the first '@'; "en_US@currency=USD" gives "en_US".
            localizeLanguage = localeIdentifier.Split(new char[] { '@' })[0];
        }
        return localizeLanguage;
    }

    public string GetPriceUnit()
    {
        if (string.IsNullOrEmpty(localizePriceUnit) && !string.IsNullOrEmpty(localeIdentifier))
        {
            // The price unit is the text between the first and second '='; for
            // "en_US@currency=USD" that is "USD".
            localizePriceUnit = localeIdentifier.Split(new char[] { '=' })[1];
        }
        return localizePriceUnit;
    }
}
