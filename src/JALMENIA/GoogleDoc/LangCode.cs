/*
 * Defines nine language code constants; C# numbers them zero through eight in declaration order.
 */
namespace JALMENIA.GoogleDoc {

    public enum LangCode {
        en,
        ru,
        de,
        fr,
        es,
        ko,
        zh_CN,
        zh_TW,
        ja
    }
}
