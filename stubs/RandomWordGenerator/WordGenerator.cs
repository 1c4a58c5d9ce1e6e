// Stand-in for the CrypticWizard.RandomWordGenerator package (not served by any registry here):
// a random word of the asked part of speech, taken from a short word list.
namespace CrypticWizard.RandomWordGenerator;

public class WordGenerator
{
    public enum PartOfSpeech
    {
        adj,
        noun,
        verb
    }

    private static readonly Dictionary<PartOfSpeech, string[]> Words = new()
    {
        [PartOfSpeech.adj] = ["amber", "brave", "calm", "eager", "gentle", "lively", "quiet", "rapid", "steady", "warm"],
        [PartOfSpeech.noun] = ["anchor", "beacon", "cedar", "falcon", "harbor", "lantern", "meadow", "pebble", "river", "summit"],
        [PartOfSpeech.verb] = ["bloom", "carry", "drift", "gather", "hover", "kindle", "listen", "murmur", "wander", "weave"]
    };

    public string GetWord(PartOfSpeech partOfSpeech)
    {
        var words = Words[partOfSpeech];
        // Picks from ten words only, unlike the package's far longer lists.
        return words[Random.Shared.Next(words.Length)];
    }
}
