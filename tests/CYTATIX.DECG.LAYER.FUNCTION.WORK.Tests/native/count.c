/* Algorithm library for the test of clsFunction.LoadDLLFunction / RunDLLFunction: exports count
 * with an in, an out and an in/out parameter. */
int count(int n, int *square, double *total)
{
    *square = n * n;
    *total += n;
    return n + 1;
}
