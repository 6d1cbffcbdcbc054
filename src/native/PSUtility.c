/*
 * PSUtility.dll, the native library whose stochastic sequence generator frmStochasticWizard calls:
 * generateStochasticSequences draws numSeqs random peptide sequences of seqLength amino acids.
 * P holds one probability in percent per amino acid, in the row order of ucConfigureStochastic
 * (A C D E F G H I K L M N P Q R S T V W Y B J O U X Z); a letter is drawn with a chance of its
 * value over the sum of P, so a letter whose value is 0 never appears. The result is an array of
 * numSeqs pointers to NUL-terminated ANSI strings. The library keeps that memory until
 * unloadStochasticSequences frees it, or until the next call to generateStochasticSequences.
 */
#include <stdlib.h>
#include <stdint.h>
#include <time.h>

#define NUM_AMINO_ACIDS 26

static const char aminoAcids[NUM_AMINO_ACIDS + 1] = "ACDEFGHIKLMNPQRSTVWYBJOUXZ";

static char **sequences = NULL;
static int sequenceCount = 0;
static uint64_t state = 0;

/* xorshift64*, seeded once from the clock and the address of the state */
static double nextUniform(void)
{
	if (state == 0)
		state = ((uint64_t)time(NULL) << 20) ^ (uint64_t)(uintptr_t)&state ^ (uint64_t)clock() ^ 0x9E3779B97F4A7C15ULL;
	state ^= state >> 12;
	state ^= state << 25;
	state ^= state >> 27;
	return (double)((state * 0x2545F4914F6CDD1DULL) >> 11) / 9007199254740992.0; /* [0, 1) */
}

void unloadStochasticSequences(int numSeqs)
{
	int i;
	(void)numSeqs; /* the library frees what it holds, which is the count it generated */
	if (sequences == NULL)
		return;
	for (i = 0; i < sequenceCount; i++)
		free(sequences[i]);
	free(sequences);
	sequences = NULL;
	sequenceCount = 0;
}

char **generateStochasticSequences(const float *P, int numSeqs, int seqLength)
{
	double cumulative[NUM_AMINO_ACIDS];
	double total = 0.0;
	int i, j, k, last = -1;

	unloadStochasticSequences(sequenceCount);

	for (k = 0; k < NUM_AMINO_ACIDS; k++)
	{
		if (P[k] > 0.0f)
		{
			total += P[k];
			last = k;
		}
		cumulative[k] = total;
	}

	sequences = (char **)calloc((size_t)numSeqs, sizeof(char *));
	if (sequences == NULL)
		return NULL;
	sequenceCount = numSeqs;

	for (i = 0; i < numSeqs; i++)
	{
		char *seq = (char *)malloc((size_t)seqLength + 1);
		if (seq == NULL)
		{
			unloadStochasticSequences(sequenceCount);
			return NULL;
		}
		for (j = 0; j < seqLength; j++)
		{
			double r = nextUniform() * total;
			/* the first letter whose cumulative share passes r; a zero share never passes it */
			for (k = 0; k < last && !(r < cumulative[k]); k++)
				;
			seq[j] = aminoAcids[k];
		}
		seq[seqLength] = '\0';
		sequences[i] = seq;
	}
	return sequences;
}
