using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public class Simplex
	{
		private const double EPS = 1e-06;

		public Simplex()
		{
		}

		/// <summary>
		/// Works on a one-based tableau: row 1 holds the objective, rows 2..m+1 the constraints,
		/// row m+2 the auxiliary objective, and column 1 the right-hand sides. Returns 0 when
		/// optimal, 1 when unbounded, -1 when no feasible solution exists, and throws if the
		/// iteration limit is reached.
		/// </summary>
		public int RunSimplexMethod(		// Simplex algorithm


			double[][] a,			// Simplex matrix
			int n,					// number of columns (variables) in the problem
			int m,					// number of constraints
			int m1, int m2, int m3,	// number of <=, >=, equality constraints
			out int[] izrov,		// zrov[1..n] -- variables not in basis
			out int[] iposv			// posv[1..m] -- variables in basis
			)				
		{			// run simplex method

			int ll;
			int kp;
			double bmax;
			int ir;
			int	nl1;
			int it;

			int[] l1;
			int[] l3;
			int i;
			double q;
			int nv;
			int k;
			int j;
			bool re;

			if (m != m1+m2+m3) 
			{
				throw new ApplicationException("Bad constraint counts in Simplex");
			}

			// The tableau needs m+3 rows: row 0 is unused, then the objective, m constraints and
			// the auxiliary row. For example, m = 2 needs 5 rows.
			if ( a.Length != m + 3)
			{
				throw new ApplicationException("Bad tableau dimension m = " + a.Length);
			}

			// Variable column j lives at tableau column j+1, because column 1 holds the right-hand
			// side.
			int nclmn = n+1;
			int nrw = m+1;

			izrov = new int[nclmn];
			iposv = new int[nrw];

			l1 = new int[ nclmn + 1 ];
			l3 = new int[ nrw];

			ll = n;

			for(j = 1 ; j <= n ; j++ )		// initiallize index list
			{
				l1[j] = izrov[j] = j;
			}

			for(i = 1; i <= m ; i++)		// more checking
			{
				if (a[i].Length != n+2)
				{
					throw new ApplicationException("Bad tableau dimension n = " + a[i].Length);
				}

				// negative right-hand sides are rejected
				if ( a[i+1][1] < 0.0)
				{
					throw new ApplicationException("Bad input tableau in Simplex");
				}

				// Constraint i starts with its slack or artificial variable, numbered n+i, in the
				// basis.
				iposv[i] = n+i;
			}

			re = false;
			q = 0;
			nv = 0;
			k = 0;
			kp = 0;
			bmax =0;

			if (m2+m3 > 0)		// have GE, LE constraints
			{
				re = true;

				for (i = 1 ; i <= m2 ; i++)
				{
					l3[i] = 1;			// mark the >= constraints
				}

				// The auxiliary objective is minus the sum of the >= and equality constraint rows,
				// for every column including the right-hand side.
				for (k = 1 ; k <= nclmn; k++ )
				{
					q = 0;
					for ( i = m1+1 ; i <= m ; i++)
					{
						q += a[i+1][k];
					}
					a[m+2][k] = -q;
				}

				for(;;)			// external loop
				{
					// first find the maximum value of a from amongst the
					// equations whose indexes are in l1[1 .. ll]
					// Store the value in bmax and the column index in kp
					FindMaxElement(a, nrw, l1, ll, false, ref kp, out bmax);

					// exit if no positive pivot found and the
					// auxiliary objective is still negative
					if ( bmax <= EPS && a[m+2][1] <= -EPS)
					{
						return -1;
					}

					// if all rows examined and no positive pivot found
					// we completed phase 1 -- found a feasible solution
					if ( bmax <= EPS && a[m+2][1] <= EPS)
					{
						bool degeneratePivot = false;
						// Artificial variables that are still in the basis at zero level are
						// pivoted out through any nonzero entry, so they cannot return later.
						nl1 = m1 + m2 + 1;
						// scan through the l1 list from index nl1 .. m 
						// to find the first index whose iposv value is the row nbr
						// Search through the degenerate region if possible.
						for (nl1 = m1+m2 + 1; nl1 <= m ; nl1++)
						{
							if ( iposv[nl1] == nl1+n)
							{
								FindMaxElement(a, nl1, l1, ll, true, ref kp, out bmax);
								if ( bmax > EPS )
								{
									degeneratePivot = true;
									break;
								}
							}
						}

						if (!degeneratePivot)
						{
							// Scan l3 for the first variable which we can demote by
							// multiplying it by -1.

							for ( i = m1+1 ; i <= m1+m2; i++ )	
							{
								if ( l3[i-m1] == 1)
								{
									for ( j = 1 ; j <= nclmn ; j++ )
									{
										a[i+1][j] = - a[i+1][j];
									}
								}
							}
	
							break;
						}

						ir = nl1;
					}
					else
					{
						// if still positive bmax found, evict variable from the basis

						FindPivot(a, m, n, out ir, kp );

						if ( ir == 0)
						{
							return -1;
						}
					}

					PivotExchange(a, nrw, n, ir, kp);

					if ( re )
					{
						it = kp + 1;			// so now have new value a[ir][it]
						// An artificial variable of an equality constraint that leaves the basis
						// is removed from the candidate list l1 for good.
						if ( iposv[ir] >= n + m1+ m2+1 )
						{
							for (nl1 = 1 ; nl1 <= ll; nl1++ )
							{
								if ( l1[nl1] == kp ) break;
							}
							--ll;
							for ( i = nl1; i <=ll ; i++ )
							{
								l1[i] = l1[i+1];
							}
						}
						else
						{
							int l3Index = iposv[ir] - (m1+n);
							if ( l3Index >= 1 && l3[l3Index] > 0)
							{
								l3[l3Index] = 0;
								// The first time a >= surplus variable leaves the basis, its
								// column is restored to positive sign and the auxiliary row is
								// corrected.
								a[m+2][it]++;	// uh-oh, new element being added, must have reversed
								// the sign for this column

								for ( i = 1; i <= m+2 ; i++ )
								{
									// reverse the sign of the whole column
									a[i][it] = - a[i][it];
								}
							}
						}
					}

					// swap the variable columns of the tableau
					i = izrov[kp];
					izrov[kp] = iposv[ir];
					iposv[ir] = i;
				}
			}

			// main loop

			it = 2*(n+m);

			for ( nv = 1 ; nv <= it; nv++ )
			{
				// find max element in the basis row of the tableau
				FindMaxElement(a, 0, l1, ll, false, ref kp, out bmax);

				if ( bmax <= EPS)
				{
					return 0;				// all reduced costs are negative
				}


				FindPivot(a, m, n, out ir, kp );		// find smallest a/q in pivot column

				if ( ir == 0)
				{
					return 1; // unbounded
				}

				// Phase 2 passes m as the last row, so the auxiliary row is no longer updated.
				PivotExchange(a, m, n, ir, kp );

				int y = izrov[kp];
				izrov[kp] = iposv[ir];
				iposv[ir] = y;
			}	// end for

			throw new ApplicationException("Simplex failed to find a solution in " + it + " iterations");
		}

		#region private
		/// <summary>
		/// Given m (the number of constraints == number of rows) and n (number of variables
		/// == number of cols), we search the pivot column l, looking row by row for the
		/// smallest ratio of b(i, l) to the corresponding b(0)
		/// </summary>

		private void FindPivot(
							   double[][] a,			// tableau
							   int m,					// number of constraints
							   int n,					// number of tableau variables
							   out int ip,				// pivot row
							   int kp )					// pivot column
		{

			double rq2 = 0, rq3 = 0;
			int i;

			double q;
			double q1;

			ip = 0;
			int kp1 = kp + 1;

			// find first instance of negative a[i][kp1]
			for (i = 1 ; i <= m ; i++)
			{
				if (a[i+1][kp1] < -EPS)
				{
					break;
				}
			}

			// no negative values found, so return
			if ( i > m )
			{
				return;
			}


		
			q1 = -a[i+1][1] / a[ i+1][kp1];
			ip = i;
			for (i = ip + 1; i <= m ; i++)		// either 2 or current value of ip+1
			{
				int i_plus_1 = i + 1;

				if (a[i_plus_1][kp1] < -EPS)
				{
					q = - a[i_plus_1][1] / a[i_plus_1][kp1];
					if ( q < q1)
					{
						ip = i;		// set the pivot row to the current row
						q1 = q;
					}
					else if ( q == q1)			// tie ratios
					{
						int k = 1;
						for (k = 1; k <= n; k++)
						{
							rq2 = a[ip+1][k+1] / a[ip+1][kp1];
							rq3 = a[ i_plus_1][k+1] / a[ i_plus_1][kp1];

							if (rq3 != rq2)
							{
								break;
							}
						}

						if ( rq3 < rq2 )
						{
							ip = i;
						}
					}
				}
			}
		}

		/// <summary>
		/// Modifies all entries in the following way, other than in the row i1 and
		/// column k1. 
		/// </summary>
		private void PivotExchange(
									double[][] a,	// simplex tableau
									int i1, int k1, // last row and column variables
									int ip, int kp	// pivot row and column indexes
									)
		{
			// row and column positions on the tableau that cannot
			// be changed by the exchange
			int ipp = ip + 1;
			int kpp = kp + 1;
			int ii = i1 + 1;	
			int kk = k1 + 1;

			// first compute the reciprocal of the pivot
			var piv = 1.0 / a[ipp][kpp];

			// examine all the rows and columns
			for ( int i = 1 ; i <= ii ; i++ )
			{
				if ( i != ipp )		// except for the pivot row
				{
					// multiply each row element by the reciprocal
					a[i][kpp] *= piv;
					for ( int k = 1 ; k <= kk ; k++)
					{
						if ( k != kpp)	// except for the pivot column
						{
							// Each row's pivot-column entry was already scaled by piv, so this
							// subtraction uses the scaled value.
							a[i][k] -= a[ipp][k] * a[i][kpp];
						}
					}
				}
			}

			// second ... accumulate all the elements of the pivot row and column
			// except for the pivot element itself
			for ( int k = 1 ; k <= kk; k++)
			{
				// first do the row
				if ( k != kpp)
				{
					a[ipp][k] *= -piv;	// multiply by negative reciprocal
				}
			}

			// finally the pivot element itself
	
			a[ipp][kpp] = piv;

		}

		// This algorithm searches the reduced cost array for the maximum value,
		// along with its index.
		private void FindMaxElement( 	
									 double[][] a,		// tableau 
									 int mm,				// equation being examined
									 int[] colIndexList,
									 int len,				// number of columns being examined
									 bool useAbsoluteValue,
									 ref int kp,		// column index
									 out double bmax	// max value
								)					
		{

			// An empty candidate list yields bmax 0 and leaves kp unchanged, which callers read as
			// "no improving column".
			if (len <= 0)
			{
				bmax = 0.0;
				return;		// no equations, do nothing
			}


			double cmp;

			int mmp = mm + 1;
			kp = colIndexList[1];		// first column examined
			bmax = a[ mmp ][kp+1];		// max row element

			for (int i = 2 ; i <= len ; i++ )
			{
				int k = colIndexList[i];
				int kpp = k + 1;			// simplex array col index
				if (useAbsoluteValue)
				{
					cmp = Math.Abs( a[mmp][kpp] ) - Math.Abs(bmax);
				}
				else
				{
					cmp = (a[mmp][kpp]) - bmax;
				}

				if ( cmp > 0  )				// if the inequality is positive
				{
					bmax = a[ mmp ][kpp];	// replace bmax with the new vlaue
					kp = k;					// store the index
				}
			}
		}

		#endregion
	}	// end class
}	// end namespace
