/*
 * Plays passenger voice lines for the selected track, keeping a separate shuffled play order for
 * female and male clips that carries over between sessions through PlayerPrefs. Awake chooses the
 * clip lists and key names for the track. It then either builds a new permutation of clip indices
 * or restores a saved permutation and position. Each Play call plays the next clip in the chosen
 * gender's permutation, unloading the previous clip first. OnDisable saves the permutation and
 * position, or sets a reshuffle flag once the order has reached its last entry. Awake must run
 * before Play, because Play reads the lists and permutations that Awake sets.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Female and male playback each keep their own clip list, key names, permutation, position and
/// loaded clip. They share only the AudioSource and the random generator.
/// </summary>
public class WomanVocalsResources : MonoBehaviour
{
    /// <summary>
    /// Both genders play through this one source. Play does nothing while it is playing, so two
    /// voice lines never overlap here.
    /// </summary>
    public AudioSource vocalAudioSource;

    /// <summary>
    /// Resources paths of the female clips for track 0. Play never reads this array in order; it
    /// goes through randomlistFemale, whose values index into this array. A permutation saved in an
    /// earlier session holds those indices, so inserting, removing or reordering entries changes
    /// which clip each saved index names.
    /// </summary>
    private string[] passangerSoundRoadFemale1 = new string[] { "Audio/Yolcu_1/Seslendirme-2-Yolcu-029 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-034 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-037 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-046 1 Yangecis k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-052 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-053 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-062 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-063 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-064 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-065 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-066 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-070 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-077 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-078 1 yakingecis k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-080 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-082 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-083 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-089 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-090 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-124 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-142 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-143 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-144 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-150 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-188 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-189 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-194 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-195 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-212 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-216 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-217 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-220 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-221 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-223 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-225 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-227 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-228 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-231 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-233 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-235 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-236 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-237 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-242 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-244 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-245 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-252 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-258 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-259 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-260 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-262 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-266 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-267 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-270 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-271 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-275 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-TersYon-020 1k", "Audio/Yolcu_1/Seslendirme-2-Yolcu-TersYon-026 1 yakingecis k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-01 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-02 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-03 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-06 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-10 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-14 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-16 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-20 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-21 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-26 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-30 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-34 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-1-38 1k", "Audio/Yolcu_1/Seslendirme-Yolcu-Bayan-2-05 1k" };
    /// <summary>
    /// Resources paths of the male clips for track 0. As with the female list, saved permutations
    /// hold indices into this array, so its order and length matter across sessions.
    /// </summary>
    private string[] passangerSoundRoadMale1 = new string[] { "Audio/Yolcu_1/Seslendirme-2-Yolcu-005 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-008 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-011 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-012 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-013 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-014 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-015 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-017 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-020 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-023 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-024 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-094 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-102 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-104 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-108 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-109 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-112 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-115 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-116 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-119 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-122 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-125 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-126 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-127 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-134 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-137 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-138 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-139 1 yakingecis e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-141 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-201 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-208 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-210 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-211 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-TersYon-015 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-TersYon-029 1e", "Audio/Yolcu_1/Seslendirme-2-Yolcu-TersYon-032 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-05 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-07 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-10 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-11 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-22 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-24 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-25 1e", "Audio/Yolcu_1/Seslendirme-Yolcu-Erkek-27 1e" };

    /// <summary>
    /// Female clip paths for track 1, chosen by Awake when the selected track is 1.
    /// </summary>
    private string[] passangerSoundRoadFemale2 = new string[] { "Audio/Yolcu_2/Seslendirme-2-Yolcu-026 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-028 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-030 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-032 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-035 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-036 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-039 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-040 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-041 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-043 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-045 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-054 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-055 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-056 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-057 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-059 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-060 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-067 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-071 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-072 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-079 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-084 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-086 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-087 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-131 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-147 2 k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-149 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-152 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-157 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-169 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-170 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-182 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-183 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-187 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-192 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-196 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-213 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-215 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-218 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-222 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-226 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-230 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-232 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-234 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-239 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-243 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-246 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-251 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-253 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-257 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-264 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-265 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-269 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-273 2 yangecis k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-274 2 yangecis k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-005 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-007 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-008 2k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-010 2 yakingecis k", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-019 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-04 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-07 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-12 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-18 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-22 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-24 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-27 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-29 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-31 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-32 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-1-35 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-2-02 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-2-04 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-2-07 2k", "Audio/Yolcu_2/Seslendirme-Yolcu-Bayan-2-10 2k" };
    /// <summary>
    /// Male clip paths for track 1.
    /// </summary>
    private string[] passangerSoundRoadMale2 = new string[] { "Audio/Yolcu_2/Seslendirme-2-Yolcu-002 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-003 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-004 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-007 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-009 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-016 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-018 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-019 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-025 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-093 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-095 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-097 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-099 2 yakingecis e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-100 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-103 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-110 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-113 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-114 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-117 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-118 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-123 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-128 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-129 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-132 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-133 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-136 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-140 2 yakingecis e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-202 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-205 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-207 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-209 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-013 2 yakingecis e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-016 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-023 2e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-025 2 yakingecis e", "Audio/Yolcu_2/Seslendirme-2-Yolcu-TersYon-028 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-01 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-03 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-06 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-08 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-12 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-14 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-15 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-18 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-19 2e", "Audio/Yolcu_2/Seslendirme-Yolcu-Erkek-23 2e" };

    /// <summary>
    /// Female clip paths for track 2.
    /// </summary>
    string[] passangerSoundRoadFemale3 = new string[] { "Audio/Yolcu_3/Seslendirme-2-Yolcu-027 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-031 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-033 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-038 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-042 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-044 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-047 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-048 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-049 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-050 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-058 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-061 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-068 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-069 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-073 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-074 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-076 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-081 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-085 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-088 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-148 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-151 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-168 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-177 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-193 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-214 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-219 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-224 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-229 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-238 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-240 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-241 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-247 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-249 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-250 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-254 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-255 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-256 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-261 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-263 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-268 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-272 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-006 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-009 3 yakingecis k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-017 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-021 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-022 3k", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-027 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-05 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-08 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-09 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-11 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-13 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-15 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-17 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-19 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-23 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-25 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-28 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-33 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-36 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-1-37 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-2-03 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-2-06 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-2-08 3k", "Audio/Yolcu_3/Seslendirme-Yolcu-Bayan-2-12 3k" };

    /// <summary>
    /// Male clip paths for track 2.
    /// </summary>
    string[] passangerSoundRoadMale3 = new string[] { "Audio/Yolcu_3/Seslendirme-2-Yolcu-021 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-022 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-091 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-092 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-096 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-098 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-101 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-105 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-106 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-107 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-111 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-120 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-121 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-130 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-135 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-203 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-204 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-206 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-002 3e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-012 3 yakingecis e", "Audio/Yolcu_3/Seslendirme-2-Yolcu-TersYon-014 3 yakingecis e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-04 3e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-09 3e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-13 3e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-16 3e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-17 3e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-20 3e", "Audio/Yolcu_3/Seslendirme-Yolcu-Erkek-26 3e" };

    /// <summary>
    /// A single generator shared by both gender shuffles, so each call to RandomizeAudioClips draws
    /// fresh values from it.
    /// </summary>
    private System.Random _random = new System.Random();
    private int asciiCharacterStartIndex = 32;


    //FEMALE RANDOMIZATION
    private bool willBeShuffledFemale = true;

    /// <summary>
    /// PlayerPrefs key names, one per track, for the female reshuffle flag. A stored 1 makes the
    /// next Awake build a new order, and a stored 0 makes it restore the saved one.
    /// </summary>
    private string willBeShuffledStringFemale1 = "passangerVocalsWillBeShuffledStringFemale1";
    private string willBeShuffledStringFemale2 = "passangerVocalsWillBeShuffledStringFemale2";
    private string willBeShuffledStringFemale3 = "passangerVocalsWillBeShuffledStringFemale3";

    /// <summary>
    /// PlayerPrefs key names, one per track, under which the female permutation is saved as an int
    /// array.
    /// </summary>
    private string randomListStringFemale1 = "passangerVocalsRandomListStringFemale1";
    private string randomListStringFemale2 = "passangerVocalsRandomListStringFemale2";
    private string randomListStringFemale3 = "passangerVocalsRandomListStringFemale3";

    /// <summary>
    /// PlayerPrefs key names, one per track, for the next female position in the saved permutation.
    /// </summary>
    private string indexStringFemale1 = "passangerVocalsIndexStringFemale1";
    private string indexStringFemale2 = "passangerVocalsIndexStringFemale2";
    private string indexStringFemale3 = "passangerVocalsIndexStringFemale3";

    /// <summary>
    /// Awake copies one of the three track lists and its three key names into these fields. Play
    /// and OnDisable use only these copies, never the per-track fields.
    /// </summary>
    private string[] soundListFemale;
    private string willBeShuffledStringFemale;
    private string randomListStringFemale;
    private string indexStringFemale;

    /// <summary>
    /// Position of the next female clip in randomlistFemale. Play keeps it in
    /// 0..soundListFemale.Length-1 by wrapping.
    /// </summary>
    private int indexFemale;
    /// <summary>
    /// Permutation of 0..soundListFemale.Length-1. Entry i is the soundListFemale index of the i-th
    /// female clip to play.
    /// </summary>
    private int[] randomlistFemale;

    /// <summary>
    /// The clip from the last female Play. It is kept so the next Play can unload it before loading
    /// a replacement.
    /// </summary>
    private AudioClip loadedAudioClipFemale;

    //MALE RANDOMIZATION
    private bool willBeShuffledMale = true;

    /// <summary>
    /// Male counterparts of the female reshuffle-flag keys, one per track, with the same 1/0
    /// meaning.
    /// </summary>
    private string willBeShuffledStringMale1 = "passangerVocalsWillBeShuffledStringMale1";
    private string willBeShuffledStringMale2 = "passangerVocalsWillBeShuffledStringMale2";
    private string willBeShuffledStringMale3 = "passangerVocalsWillBeShuffledStringMale3";

    /// <summary>
    /// PlayerPrefs key names under which each track's male permutation is saved.
    /// </summary>
    private string randomListStringMale1 = "passangerVocalsRandomListStringMale1";
    private string randomListStringMale2 = "passangerVocalsRandomListStringMale2";
    private string randomListStringMale3 = "passangerVocalsRandomListStringMale3";

    /// <summary>
    /// PlayerPrefs key names for each track's next male position.
    /// </summary>
    private string indexStringMale1 = "passangerVocalsIndexStringMale1";
    private string indexStringMale2 = "passangerVocalsIndexStringMale2";
    private string indexStringMale3 = "passangerVocalsIndexStringMale3";

    /// <summary>
    /// The active track's male list and key names, set by Awake.
    /// </summary>
    private string[] soundListMale;
    private string willBeShuffledStringMale;
    private string randomListStringMale;
    private string indexStringMale;

    /// <summary>
    /// Next position in randomlistMale, wrapped by Play to stay within the male list length.
    /// </summary>
    private int indexMale;
    private int[] randomlistMale;

    /// <summary>
    /// The clip from the last male Play, unloaded before the next male clip is loaded.
    /// </summary>
    private AudioClip loadedAudioClipMale;

    // Use this for initialization
    void Awake()
    {
        // With vocals off, the object is destroyed and none of the lists are set, so Play must not
        // be reached. OnDisable checks the same setting, so nothing is written to PlayerPrefs in
        // that case.
        if (!GameManager.IsVocalsActive())
        {
            Destroy(this.gameObject);
        }
        else
        {
            // Track 0, 1 and 2 each select their own female and male lists and key names. Keeping
            // each track's keys separate means each track resumes its own order.
            switch (GameManager.getSelectedTrack())
            {
                case 0:
                    soundListFemale = passangerSoundRoadFemale1;
                    willBeShuffledStringFemale = willBeShuffledStringFemale1;
                    randomListStringFemale = randomListStringFemale1;
                    indexStringFemale = indexStringFemale1;

                    soundListMale = passangerSoundRoadMale1;
                    willBeShuffledStringMale = willBeShuffledStringMale1;
                    randomListStringMale = randomListStringMale1;
                    indexStringMale = indexStringMale1;

                    break;
                case 1:
                    soundListFemale = passangerSoundRoadFemale2;
                    willBeShuffledStringFemale = willBeShuffledStringFemale2;
                    randomListStringFemale = randomListStringFemale2;
                    indexStringFemale = indexStringFemale2;

                    soundListMale = passangerSoundRoadMale2;
                    willBeShuffledStringMale = willBeShuffledStringMale2;
                    randomListStringMale = randomListStringMale2;
                    indexStringMale = indexStringMale2;

                    break;
                case 2:
                    soundListFemale = passangerSoundRoadFemale3;
                    willBeShuffledStringFemale = willBeShuffledStringFemale3;
                    randomListStringFemale = randomListStringFemale3;
                    indexStringFemale = indexStringFemale3;

                    soundListMale = passangerSoundRoadMale3;
                    willBeShuffledStringMale = willBeShuffledStringMale3;
                    randomListStringMale = randomListStringMale3;
                    indexStringMale = indexStringMale3;

                    break;
                // Any other track value falls back to track 0's lists and keys and logs a message.
                // Play then uses track 0 clips, and OnDisable saves under track 0's keys.
                default:
                    soundListFemale = passangerSoundRoadFemale1;
                    willBeShuffledStringFemale = willBeShuffledStringFemale1;
                    randomListStringFemale = randomListStringFemale1;
                    indexStringFemale = indexStringFemale1;

                    soundListMale = passangerSoundRoadMale1;
                    willBeShuffledStringMale = willBeShuffledStringMale1;
                    randomListStringMale = randomListStringMale1;
                    indexStringMale = indexStringMale1;

                    Debug.Log("Selected Driver Error!");
                    break;
            }

            // FEMALE
            int isRandomFemale;
            // A missing key is treated as 1, so the first session on a track always starts with a
            // new shuffle.
            if (PlayerPrefs.HasKey(willBeShuffledStringFemale)) { isRandomFemale = PlayerPrefs.GetInt(willBeShuffledStringFemale); }
            else { isRandomFemale = 1; }

            // Flag 1 means the last session ended after a full pass, or this is the first session.
            // A new permutation is built and playback starts at position 0.
            if (isRandomFemale == 1)
            {
                randomlistFemale = RandomizeAudioClips(soundListFemale.Length);
                indexFemale = 0;
            }
            else if (isRandomFemale == 0)
            {
                // Flag 0 restores the order and position saved by OnDisable. For example, if 12
                // clips were played last time, indexFemale is restored as 12 and the next Play
                // continues with randomlistFemale[12].
                randomlistFemale = PlayerPrefsX.GetIntArray(randomListStringFemale);
                if (PlayerPrefs.HasKey(indexStringFemale)) { indexFemale = PlayerPrefs.GetInt(indexStringFemale); }
                else { indexFemale = 0; }
            }
            else
            {
                // For any other stored value, randomlistFemale is not assigned and indexFemale
                // stays at its default of 0.
                Debug.Log("Error");
            }

            // The flag is cleared here so it becomes true only when Play reaches the last entry
            // during this session. Until then, OnDisable saves the order and position rather than
            // asking for a reshuffle.
            willBeShuffledFemale = false;

            // MALE
            int isRandomMale;
            // As for female clips, a missing male flag counts as 1, so a fresh shuffle is built.
            if (PlayerPrefs.HasKey(willBeShuffledStringMale)) { isRandomMale = PlayerPrefs.GetInt(willBeShuffledStringMale); }
            else { isRandomMale = 1; }

            // Flag 1 builds a new male permutation starting at position 0.
            if (isRandomMale == 1)
            {
                randomlistMale = RandomizeAudioClips(soundListMale.Length);
                indexMale = 0;
            }
            else if (isRandomMale == 0)
            {
                // Flag 0 restores the saved male permutation, and restores the saved position if
                // one exists.
                randomlistMale = PlayerPrefsX.GetIntArray(randomListStringMale);
                if (PlayerPrefs.HasKey(indexStringMale)) { indexMale = PlayerPrefs.GetInt(indexStringMale); }
                else { indexMale = 0; }
            }
            else
            {
                // Other flag values leave randomlistMale unassigned and indexMale at 0.
                Debug.Log("Error");
            }

            // Cleared so that only reaching the last male entry in this session requests a
            // reshuffle.
            willBeShuffledMale = false;
        }
    }

    /// <summary>
    /// Returns a random permutation of 0..length-1. It pairs each index with a random key, sorts
    /// the pairs by key, and reads the indices back in sorted order. For length 3 with keys 50, 10,
    /// 30 for indices 0, 1, 2, sorting gives keys 10, 30, 50, so the result is [1, 2, 0]. A length
    /// of 0 returns an empty array.
    /// </summary>
    private int[] RandomizeAudioClips(int length)
    {
        List<KeyValuePair<int, int>> randomList = new List<KeyValuePair<int, int>>();

        for (int i = 0; i < length; i++)
        {
            // The random value is the sort key, and the value is the original clip index that ends
            // up in the result.
            randomList.Add(new KeyValuePair<int, int>(_random.Next(), i));
        }

        // Only the random keys are compared. If two keys are equal their order is left to the
        // sort, but every index still appears exactly once.
        randomList.Sort(delegate (KeyValuePair<int, int> x, KeyValuePair<int, int> y) {
            return x.Key.CompareTo(y.Key);
        });

        int[] sortedArray = new int[length];
        int counter = 0;

        // Copies the indices out in sorted-key order. counter runs 0..length-1, so every slot of
        // sortedArray is filled.
        foreach (KeyValuePair<int, int> item in randomList)
        {
            sortedArray[counter] = item.Value;
            counter++;
        }

        return sortedArray;
    }

    /// <summary>
    /// Plays the next clip for the requested gender and advances that gender's position, with a 0.6
    /// second delay before the clip starts. The call is ignored while vocals are off or the source
    /// is already playing, and in that case the position does not advance.
    /// </summary>
    public void Play(bool isFemale)
    {
        // Skipping while the source is playing means requests that arrive during a voice line are
        // dropped, not queued.
        if (GameManager.IsVocalsActive() && !vocalAudioSource.isPlaying)
        {
            if (isFemale)   // IS FEMALE
            {
                // When the clip about to play is the last one in the permutation, the next session
                // is marked for a reshuffle. With 5 clips, the play at position 4 sets the flag
                // and then wraps the position to 0. The wrap keeps the rest of this session going
                // through the same order again.
                if (indexFemale == (soundListFemale.Length - 1)) { willBeShuffledFemale = true; }

                // The previous female clip is unloaded only on the next female Play, so at most
                // one female clip from here stays loaded at a time.
                if (loadedAudioClipFemale != null)
                {
                    Resources.UnloadAsset(loadedAudioClipFemale);
                    loadedAudioClipFemale = null;
                }

                // The position selects a permutation entry, and that entry selects the clip path.
                // For example, with randomlistFemale = [3, 0, 2, 1] and indexFemale = 2, the path
                // is soundListFemale[2].
                string clipPath = soundListFemale[randomlistFemale[indexFemale]];
                // The `as` cast gives null if nothing loads from the path as an AudioClip, and the
                // source is then given a null clip.
                loadedAudioClipFemale = Resources.Load(clipPath) as AudioClip;
                vocalAudioSource.clip = loadedAudioClipFemale;

                // Advances and wraps the position. With 5 clips, position 4 becomes (4 + 1) % 5 =
                // 0.
                indexFemale = (indexFemale + 1) % soundListFemale.Length;
                // The clip starts 0.6 seconds after this call.
                vocalAudioSource.PlayDelayed(0.6f);
            }
            else // IS MALE
            {
                // Reaching the last male entry marks the next session for a new male shuffle.
                if (indexMale == (soundListMale.Length - 1)) { willBeShuffledMale = true; }

                // The previous male clip is unloaded before the next one is loaded, keeping one
                // male clip in memory.
                if (loadedAudioClipMale != null)
                {
                    Resources.UnloadAsset(loadedAudioClipMale);
                    loadedAudioClipMale = null;
                }

                // The male position selects a permutation entry, and that entry selects the path
                // in soundListMale.
                string clipPath = soundListMale[randomlistMale[indexMale]];
                loadedAudioClipMale = Resources.Load(clipPath) as AudioClip;
                vocalAudioSource.clip = loadedAudioClipMale;

                // Wraps the male position back to 0 after the last entry.
                indexMale = (indexMale + 1) % soundListMale.Length;
                // Same 0.6 second delay as female clips.
                vocalAudioSource.PlayDelayed(0.6f);
            }
        }
    }

    /// <summary>
    /// Saves each gender's playback state so the next Awake on this track either reshuffles or
    /// resumes. The female and male states are saved independently.
    /// </summary>
    public void OnDisable()
    {
        // With vocals off, Awake set none of the state, so nothing is saved.
        if (GameManager.IsVocalsActive())
        {
            // Is female
            if (willBeShuffledFemale)
            {
                // Only the flag is written. Any previously saved permutation and position stay in
                // PlayerPrefs, but the next Awake skips them because flag 1 makes it build a new
                // order.
                PlayerPrefs.SetInt(willBeShuffledStringFemale, 1);
            }
            else
            {
                // Saves flag 0 together with the current order and position, which the next Awake
                // reads back in its flag-0 branch.
                PlayerPrefs.SetInt(willBeShuffledStringFemale, 0);
                PlayerPrefsX.SetIntArray(randomListStringFemale, randomlistFemale);
                PlayerPrefs.SetInt(indexStringFemale, indexFemale);
            }

            // Is male
            if (willBeShuffledMale)
            {
                // A full male pass was reached, so only the reshuffle flag is written.
                PlayerPrefs.SetInt(willBeShuffledStringMale, 1);
            }
            else
            {
                // Saves the male order and position for the next session to resume from.
                PlayerPrefs.SetInt(willBeShuffledStringMale, 0);
                PlayerPrefsX.SetIntArray(randomListStringMale, randomlistMale);
                PlayerPrefs.SetInt(indexStringMale, indexMale);
            }
        }
    }
}
