/*
 * Lazily yields every ordered selection of count items from a sequence. Permute takes each item in
 * turn as the first element and recurses on the rest, which AllExcept finds by position; Concat
 * joins the pieces. Example: a, b, c with count 2 gives ab, ac, ba, bc, ca, cb. Count 0 gives one
 * empty sequence, and equal values count as separate items.
 */
using System.Collections.Generic;

public class PermuteUtils {
    public static IEnumerable<IEnumerable<T>>
        Permute<T>(IEnumerable<T> list, int count) {
        if (count == 0) {
            yield return new T[0];
        }
        else {
            int startingElementIndex = 0;

            foreach (var startingElement in list) {
                IEnumerable<T> remainingItems = AllExcept<T>(list, startingElementIndex);

                foreach (var permutationOfRemainder
                    in Permute<T>(remainingItems, count - 1)) {
                    yield return Concat<T>(
                        new[] { startingElement },
                        permutationOfRemainder);
                }
                startingElementIndex++;
            }
        }
    }

    public static IEnumerable<T> Concat<T>(
        IEnumerable<T> a, IEnumerable<T> b) {
        foreach (var item in a) {
            yield return item;
        }
        foreach (var item in b) {
            yield return item;
        }
    }

    public static IEnumerable<T> AllExcept<T>(
        IEnumerable<T> input, int indexToSkip) {
        int index = 0;
        foreach (var item in input) {
            if (index != indexToSkip) yield return item;
            index++;
        }
    }
}
