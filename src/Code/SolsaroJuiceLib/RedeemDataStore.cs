/*
 * Pairs a key string with a RedeemPackage in two public fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class RedeemData {
    public string key;
    public RedeemPackage package;
}
